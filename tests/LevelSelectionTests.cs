/*
 * Checks the level-selection panel in the main scene that the host starts in. Lock icons follow
 * UnlockedLevelNumber, and the page buttons cycle between two pages. Choosing a level greys only
 * an unlocked button. Play either opens the locked-level dialog or leaves the menu for the chosen
 * level. A level is chosen with the host's select command followed by ButtonClicked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : HostTest
{
    [Fact]
    public void OnlyUnlockedLevelsShowNoLockAndEveryButtonHasItsNumber()
    {
        // A fresh start unlocks only level 1. After the count is raised to 3, Main must be
        // reloaded so the locks are redrawn.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelNumber"));
        Assert.False(Active("Page 1/Level 1/Lock"));
        Assert.True(Active("Page 1/Level 2/Lock"));
        PlayerPrefs.SetInt("UnlockedLevelNumber", 3);
        Load("Main");
        Assert.False(Active("Page 1/Level 3/Lock"));
        Assert.True(Active("Page 1/Level 4/Lock"));
        // Every one of the 20 buttons on page 1 shows its own number.
        for (int i = 1; i <= 20; i++)
        {
            Assert.Equal(i.ToString(), Text("Page 1/Level " + i + "/Text"));
        }
    }

    [Fact]
    public void PagesWrapBothWays()
    {
        // With two pages, OnNext from page 2 returns to page 1, and OnPrevious from page 1 goes to
        // page 2.
        Do("call \"Level Selection\" OnNext");
        Assert.True(Active("Page 2"));
        Assert.False(Active("Page 1"));
        Do("call \"Level Selection\" OnNext");
        Assert.True(Active("Page 1"));
        Assert.False(Active("Page 2"));
        Do("call \"Level Selection\" OnPrevious");
        Assert.True(Active("Page 2"));
        Assert.False(Active("Page 1"));
    }

    [Fact]
    public void ChoosingGreysAnUnlockedLevelOnly()
    {
        // Level 2 is still locked, so its highlight stays white while level 1's turns grey.
        Do("select \"Level 1\"", "call \"Level Selection\" ButtonClicked", "select \"Level 2\"", "call \"Level Selection\" ButtonClicked");
        Assert.Equal(Color.gray, Get<Button>("Page 1/Level 1").colors.highlightedColor);
        Assert.Equal(Color.white, Get<Button>("Page 1/Level 2").colors.highlightedColor);
    }

    [Fact]
    public void PlayLoadsAnUnlockedLevelAndRefusesALockedOne()
    {
        // Play before any level is chosen must print no error and must not open the locked dialog.
        Do("call \"Level Selection\" Play");
        Assert.DoesNotContain("error", Printed());
        Assert.False(Active("Locked Level Dlg"));
        Do("select \"Level 2\"", "call \"Level Selection\" ButtonClicked", "call \"Level Selection\" Play");
        Assert.True(Active("Locked Level Dlg"));
        Assert.NotNull(GameObject.Find("Menu"));
        // Choosing level 1 stores it as LevelNumber and replaces the menu with the gameplay scene,
        // where only the Level 1 object is active.
        Do("select \"Level 1\"", "call \"Level Selection\" ButtonClicked", "call \"Level Selection\" Play");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Null(GameObject.Find("Menu"));
        Assert.True(Active("Level 1"));
        Assert.False(Active("Level 2"));
    }
}
