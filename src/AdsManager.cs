using UnityEngine;

/// <summary>
/// Sits on the object with the game's music AudioSource and shows the interstitials.
/// </summary>
public class AdsManager : MySingleton<AdsManager>
{
    public void showInterstatial()
    {
        // No interstitial once No Ads was bought
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
        {
            AdNetwork.ShowInterstitial();
        }
    }
}
