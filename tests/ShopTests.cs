/*
 * Tests the shop in the main scene: tab switching, weapon data seeded into player prefs on first
 * start, buying weapons and ammo with coins, equipping, and coin packs bought in-app. Coins are
 * set directly through MyCoinManager.Instance. Weapon state is read back from prefs keys that end
 * in a weapon number (1 is the M4, 2 the AK47, 3 the pistol, 6 the medikit) and from each weapon's
 * UI children.
 */
using UnityEngine;
using Xunit;

public class ShopTests : HostTest
{
    [Fact]
    public void TabsLeaveTab0AndOpenOnePairAtATime()
    {
        // The grenade tab is open at start. One second later the loading screen is gone and the
        // primary tab shows instead.
        Assert.True(Active("Grenade Tab"));
        Do("wait 1");
        Assert.True(Active("Primary Tab"));
        Assert.False(Active("Secondary Tab"));
        Assert.False(Active("Shop Loading Screen"));
        // OpenTab opens the named tab and its model, closes the others and plays that tab's sound.
        Do("call Shop OpenTab Grenade");
        Assert.True(Active("Grenade Tab") && Active("Grenade Model"));
        Assert.False(Active("Primary Tab") || Active("Primary Model") || Active("Medikit Tab"));
        Assert.Contains("sound: grenade", Printed());
        // With the lowercase name, no sound plays and the grenade tab that is already open stays
        // open.
        Do("call Shop OpenTab grenade");
        Assert.True(Active("Grenade Tab"));
        Assert.DoesNotContain("sound", Printed());
        Do("call Shop Play_Button_Sound");
        Assert.Contains("sound: click", Printed());
    }

    [Fact]
    public void FirstStartSeedsWeaponsOnceAndShowsThem()
    {
        // First start prices the AK47 at 50, equips the M4 as primary and the pistol as secondary,
        // gives the M4 60 rounds, owns the grenade and starts with 0 coins.
        Assert.Equal(50, PlayerPrefs.GetInt("wPrice2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Eq_WPrimary"));
        Assert.Equal(3, PlayerPrefs.GetInt("Eq_Wsecondary"));
        Assert.Equal("50", Text("AK47/Price"));
        Assert.True(Active("M4/Equipped"));
        Assert.True(Active("Grenade/Purchased"));
        Assert.Equal("60", Text("M4/Ammo"));
        Assert.Equal("0", Text("Coins"));
        // After these values are changed and Main is reloaded, the new values show, so seeding
        // does not overwrite prefs that already exist.
        PlayerPrefs.SetInt("wPrice2", 70);
        PlayerPrefs.SetInt("wAmmo1", 5);
        Load("Main");
        Assert.Equal("70", Text("AK47/Price"));
        Assert.Equal("5", Text("M4/Ammo"));
    }

    [Fact]
    public void BuyingTakesThePriceOrShowsNotEnoughCoins()
    {
        MyCoinManager.Instance.SetCoins(100);
        // 100 coins do not cover the sniper, so the dialog shows and nothing is taken. The AK47
        // then costs 50, leaving 50, and its stored price becomes 0.
        Do("call Sniper Buy");
        Assert.True(Active("Not Enough Coins"));
        Assert.Equal(100, MyCoinManager.Instance.GetCoins());
        Do("call AK47 Buy");
        Assert.Equal(50, MyCoinManager.Instance.GetCoins());
        Assert.Equal(0, PlayerPrefs.GetInt("wPrice2"));
        Assert.True(Active("AK47/Purchased") && Active("AK47/Ammo") && Active("AK47/Buy Ammo"));
        Assert.False(Active("AK47/Buy"));
        Assert.Equal("50", Text("Coins"));
    }

    [Fact]
    public void EquippingMakesTheWeaponItsSlotsOwn()
    {
        MyCoinManager.Instance.SetCoins(50);
        // Equipping the AK47 makes it primary number 2 and keeps the pistol as secondary. The M4
        // needs UpdateUI before its buttons show Equip again.
        Do("call AK47 Buy", "call AK47 EquipeWeapon", "call M4 UpdateUI");
        Assert.Equal(2, PlayerPrefs.GetInt("Eq_WPrimary"));
        Assert.Equal(3, PlayerPrefs.GetInt("Eq_Wsecondary"));
        Assert.True(Active("AK47/Equipped"));
        Assert.False(Active("AK47/Equip"));
        Assert.True(Active("M4/Purchased") && Active("M4/Equip"));
        Assert.False(Active("M4/Equipped"));
    }

    [Fact]
    public void AmmoCostsByTypeOrShowsNotEnoughCoins()
    {
        MyCoinManager.Instance.SetCoins(400);
        // Costs depend on type: 10 M4 rounds for 50, one grenade for 100 and one medikit for 150,
        // so 400 - 300 = 100 is left. The M4 goes from 60 to 70 rounds.
        Do("call M4 BuyAmmo 10", "call Grenade BuyAmmo 1", "call Medikit BuyAmmo 1");
        Assert.Equal(400 - 50 - 100 - 150, MyCoinManager.Instance.GetCoins());
        Assert.Equal(70, PlayerPrefs.GetInt("wAmmo1"));
        Assert.Equal("70", Text("M4/Ammo"));
        Assert.Equal("3", Text("Grenade/Ammo"));
        Assert.Equal("2", Text("Medikit/Ammo"));
        // A second medikit costs 150, more than the 100 left, so coins and wAmmo6 stay unchanged.
        Do("call Medikit BuyAmmo 1");
        Assert.True(Active("Not Enough Coins"));
        Assert.Equal(100, MyCoinManager.Instance.GetCoins());
        Assert.Equal(2, PlayerPrefs.GetInt("wAmmo6"));
    }

    [Fact]
    public void CoinPacksAddCoinsOnlyWhenPaid()
    {
        // An unpaid pack prints a not-paid line and adds nothing. Paid packs add 10000, 20000 and
        // 30000 in turn, for running totals of 10000, 30000 and 60000.
        Do("call IAP Buy10kCoins");
        Assert.Equal(0, MyCoinManager.Instance.GetCoins());
        Assert.Contains("Purchase of coins_10k not paid", Printed());
        AppStore.paidProducts.UnionWith(new[] { "coins_10k", "coins_20k", "coins_30k" });
        Do("call IAP Buy10kCoins");
        Assert.Equal(10000, MyCoinManager.Instance.GetCoins());
        Do("call IAP Buy20kCoins");
        Assert.Equal(30000, MyCoinManager.Instance.GetCoins());
        Do("call IAP Buy30kCoins");
        Assert.Equal(60000, MyCoinManager.Instance.GetCoins());
    }
}
