/*
 * Each test drives the gameplay scene through the host. The base constructor starts the program
 * fresh and captures console output. Load writes the level number into player prefs before loading
 * a scene. Do feeds the program commands such as "call" and "wait", and Find, Get, Active and Text
 * read objects back by path. Sounds, ads and opened links can only be seen as printed lines, and
 * Printed clears those lines each time it is read.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : HostTest
{
    [Fact]
    public void TheEquippedWeaponsGoIntoSlotsOneAndTwoWithTheirAmmo()
    {
        // Fifty coins is exactly the AK47's shop price, so buying and equipping it here makes it
        // the primary weapon before the gameplay scene loads.
        MyCoinManager.Instance.SetCoins(50);
        Do("call AK47 Buy", "call AK47 EquipeWeapon");
        Load("Gameplay");
        PlayerWeapons weapons = Get<PlayerWeapons>("Player");
        // Slots are indexed from 1. Slot 1 holds the equipped primary and slot 2 the equipped
        // secondary, which is the pistol by default. The unequipped M4 stays inactive.
        Assert.Same(Find("Player/AK47"), weapons.weaponOrder[1]);
        Assert.Same(Find("Player/Pistol"), weapons.weaponOrder[2]);
        Assert.True(Active("Player/AK47") && Active("Player/Pistol"));
        Assert.False(Active("Player/M4"));
        Assert.Equal(60, Get<WeaponBehavior>("Player/AK47").ammo);
        Assert.Equal(30, Get<WeaponBehavior>("Player/Pistol").ammo);
    }

    [Fact]
    public void TheLevelTimerCountsDownWithWarningsThenStopsTime()
    {
        // In level 2 the timer reads 03:19 after one second, so it starts at 200 seconds. Each
        // wait lands just past a warning: three minutes left at 20 s, 01:00 at 140 s, 30 seconds
        // left at 170 s and time over at 200 s.
        Load("Gameplay", 2);
        Do("wait 1");
        Assert.Equal("03:19", Text("Level Timer"));
        Do("wait 19");
        Assert.Contains("sound: 3 minutes left", Printed());
        Do("wait 120");
        Assert.Equal("01:00", Text("Level Timer"));
        Assert.Contains("sound: 1 minute left", Printed());
        // Once the timer is down to a minute, its colour flips every half second, green and then
        // red.
        Do("wait 0.5");
        Assert.Equal(Color.green, Get<UnityEngine.UI.Text>("Level Timer").color);
        Do("wait 0.5");
        Assert.Equal(Color.red, Get<UnityEngine.UI.Text>("Level Timer").color);
        Do("wait 29");
        Assert.Contains("sound: 30 seconds left", Printed());
        Do("wait 30");
        Assert.Contains("sound: time over", Printed());
        // The dialog appears one second after the time-over sound, and time scale drops to zero at
        // that moment.
        Assert.False(Active("Time Up Dlg"));
        Do("wait 1");
        Assert.True(Active("Time Up Dlg"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheCountdownLoadsLevelFailAtZero()
    {
        // In level 2 the countdown reads 3:59 after 1.1 s, so it starts at 4:00. It shows minutes
        // without a leading zero.
        Load("Gameplay", 2);
        Do("wait 1.1");
        Assert.Equal("3:59", Text("Countdown"));
        // By 201 s the time-up dialog has set time scale to zero, so ResumeGame is needed for the
        // countdown to run on. The player still exists 37 s later and is gone 2 s after that, when
        // the failed level's scene, which has its own main camera, has replaced gameplay.
        Do("wait 201", "call UI ResumeGame", "wait 37");
        Assert.NotNull(GameObject.Find("Player"));
        Do("wait 2");
        Assert.Null(GameObject.Find("Player"));
        Assert.NotNull(Camera.main);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        Load("Gameplay");
        Do("call UI PauseGame");
        Assert.True(Active("Pause Dlg"));
        Assert.Equal(0f, Time.timeScale);
        Do("call UI ResumeGame");
        Assert.False(Active("Pause Dlg"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextLevelSavesTheAmmoLeftAndWrapsFromTwentyToOne()
    {
        Load("Gameplay", 2);
        // The saved ammo is the weapon's count plus the bullets left under bulletsLeft1: 45 + 5 =
        // 50 under wAmmo1. The 1 in these keys is the M4.
        Get<WeaponBehavior>("Player/M4").ammo = 45;
        PlayerPrefs.SetInt("bulletsLeft1", 5);
        Do("call UI NextLevel");
        Assert.Equal(50, PlayerPrefs.GetInt("wAmmo1"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNumber"));
        Assert.True(Active("Level 3"));
        // Level 20 is the last, so NextLevel wraps back to level 1.
        Load("Gameplay", 20);
        Do("call UI NextLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
    }

    [Fact]
    public void RestartReloadsTheLevelWithAnAdOnlyFromPause()
    {
        Load("Gameplay", 2);
        GameObject player = Find("Player");
        Get<WeaponBehavior>("Player/M4").ammo = 45;
        // coverInitialized is static, so it survives a scene reload unless the restart clears it.
        // Setting it to true first makes the reset visible.
        MyCover.coverInitialized = true;
        Do("call UI RestartLevelFromPause");
        Assert.Contains("ad: interstitial shown", Printed());
        Assert.False(MyCover.coverInitialized);
        Assert.Equal(45, PlayerPrefs.GetInt("wAmmo1"));
        // The old player is destroyed by the reload. == null uses Unity's overloaded equality,
        // which is true for destroyed objects.
        Assert.True(player == null);
        Assert.True(Active("Level 2"));
        MyCover.coverInitialized = true;
        // Restarting from the failed screen reloads and resets the same way but shows no ad.
        Do("call UI RestartLevelFromFailed");
        Assert.DoesNotContain("ad:", Printed());
        Assert.False(MyCover.coverInitialized);
        Assert.True(Active("Level 2"));
    }

    [Fact]
    public void HomeShowsAnAdAndLoadsTheMenu()
    {
        Load("Gameplay");
        Do("call UI RateUs");
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.action.counter", Printed());
        // The pistol's ammo is saved under wAmmo3, matching the default secondary weapon number 3
        // used in the shop.
        Get<WeaponBehavior>("Player/Pistol").ammo = 7;
        Do("call UI Home");
        Assert.Contains("ad: interstitial shown", Printed());
        Assert.Equal(7, PlayerPrefs.GetInt("wAmmo3"));
        Assert.NotNull(GameObject.Find("Menu"));
    }
}
