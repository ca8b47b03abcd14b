// Stand-in for the ad network: showing an interstitial prints that it was shown.
using System;

public static class AdNetwork
{
    public static void ShowInterstitial()
    {
        Console.WriteLine("ad: interstitial shown");
    }
}
