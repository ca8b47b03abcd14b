/*
 * Tests the main menu buttons: the click sound, three links, exit, muting, the credits dialog, the
 * remove-ads purchase, and managers that survive scene loads. Paid products are faked by adding
 * IDs to AppStore.paidProducts, which the base constructor clears before each test, so no purchase
 * carries over.
 */
using StandInEngine;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void ClickPlaysTheButtonSound()
    {
        // The first call discards what startup printed, so only the click's output is checked.
        Printed();
        Do("call Menu PlayClickSound");
        Assert.Contains("sound: click", Printed());
    }

    [Fact]
    public void LinksOpenTheirAddressesAndExitQuits()
    {
        Do("call Menu RateUs", "call Menu MoreGames", "call Menu PrivacyPolicy");
        // output.ToString reads all captured output without clearing it, unlike Printed.
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.action.counter", output.ToString());
        Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=SampleDeveloper", output.ToString());
        Assert.Contains("open URL: http://studio.example/privacy-policy/", output.ToString());
        // Exit is observed through the engine's quit flag rather than by ending the process.
        Assert.False(Engine.QuitRequested);
        Do("call Menu Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SoundOffMutesTheMusicAndSoundOnUnmutesIt()
    {
        Do("call Menu SoundOff");
        // The music plays from the Ads Manager's AudioSource, and the Sound On and Sound Off
        // buttons trade visibility.
        Assert.True(Get<AudioSource>("Ads Manager").mute);
        Assert.True(Active("Sound Off"));
        Assert.False(Active("Sound On"));
        Do("call Menu SoundOn");
        Assert.False(Get<AudioSource>("Ads Manager").mute);
        Assert.False(Active("Sound Off"));
        Assert.True(Active("Sound On"));
    }

    [Fact]
    public void CreditsShowUntilClosedOrFor31Seconds()
    {
        // The credits are cloned under Menu. They close on DestoryCredits, or by themselves
        // between 30.5 and 31.5 seconds.
        Do("call Menu CreditsDlg");
        Assert.NotNull(GameObject.Find("Credits Dlg(Clone)"));
        Assert.Equal("Menu", GameObject.Find("Credits Dlg(Clone)").transform.parent.gameObject.name);
        Do("call Menu DestoryCredits");
        Assert.Null(GameObject.Find("Credits Dlg(Clone)"));
        Do("call Menu CreditsDlg", "wait 30.5");
        Assert.NotNull(GameObject.Find("Credits Dlg(Clone)"));
        Do("wait 1");
        Assert.Null(GameObject.Find("Credits Dlg(Clone)"));
    }

    [Fact]
    public void RemoveAdsUnpaidKeepsInterstitialsAndPaidStopsThem()
    {
        // Until no_ads is paid, removeAds changes nothing and interstitials still show. Once it is
        // paid, they stop.
        Do("call Menu removeAds", "call \"Ads Manager\" showInterstatial");
        Assert.Contains("ad: interstitial shown", Printed());
        AppStore.paidProducts.Add("no_ads");
        Do("call Menu removeAds", "call \"Ads Manager\" showInterstatial");
        Assert.DoesNotContain("ad: interstitial shown", Printed());
    }

    [Fact]
    public void ManagersLiveAcrossScenesWithoutCopies()
    {
        // Reloading Main must not create a second Coin Manager, and the singleton must still point
        // at the surviving one.
        Load("Gameplay");
        Assert.NotNull(MyCoinManager.Instance);
        Load("Main");
        Assert.Single(Engine.Objects, go => go.name == "Coin Manager");
        Assert.Same(Find("Coin Manager").GetComponent<MyCoinManager>(), MyCoinManager.Instance);
    }
}
