using UnityEngine;
using UnityEngine.SceneManagement;
public class MyUIManager : MonoBehaviour
{
    MyLevelManager _myLevelManager;
    MyWeaponHelper _myWeaponHelper;///////For update ammaso that new level has ammo
    public GameObject pauseDlg;
    public GameObject LoadingScreen;
    void Start()
    {
        _myLevelManager= GetComponent<MyLevelManager>();
        _myWeaponHelper= FindObjectOfType<MyWeaponHelper>();
    }

    public void PauseGame()
    {

        pauseDlg.SetActive(true);
        Time.timeScale = 0;
    }
    /// <summary>
    ///   Resumes Game whoch is paused
    /// </summary>
    public void ResumeGame()
    {
        pauseDlg.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Updates The Remaining Ammo,
    /// Loads The Nexte Level
    /// </summary>
    public void NextLevel()
    {
        LoadingScreen.SetActive(true);
        // Ammo is saved before the scene loads so the next level keeps it.
        _myWeaponHelper.UpdateRemaining_Ammo();
        int levelNumber = PlayerPrefs.GetInt("LevelNumber");
        // Level 20 wraps back to level 1.
        if (levelNumber == 20)
        {
            PlayerPrefs.SetInt("LevelNumber", 1);
        }
        else
        {
            PlayerPrefs.SetInt("LevelNumber", levelNumber + 1);
        }
        SceneManager.LoadScene("Gameplay");
    }


    /// <summary>
    /// Restart Current Level From Pause
    /// </summary>
    public void RestartLevelFromPause()
    {
        LoadingScreen.SetActive(true);
        _myWeaponHelper.UpdateRemaining_Ammo();
        AdsManager.Instance.showInterstatial();
        SceneManager.LoadScene("Gameplay");
        // Runs after LoadScene is requested; the load finishes at the end of the frame, so the
        // reset still happens first.
        MyCover.coverInitialized = false;
    }
    /// <summary>
    /// Restart Current Level From Level Complete/Fail Dialog
    /// </summary>
    public void RestartLevelFromFailed()
    {
        LoadingScreen.SetActive(true);
        _myWeaponHelper.UpdateRemaining_Ammo();
        SceneManager.LoadScene("Gameplay");
        MyCover.coverInitialized = false;
    }

    /// <summary>
    /// Opens The Main Menu(Home)
    /// </summary>
    public void Home()
    {
        LoadingScreen.SetActive(true);
        _myWeaponHelper.UpdateRemaining_Ammo();
        AdsManager.Instance.showInterstatial();
        SceneManager.LoadScene("Main");
        MyCover.coverInitialized = false;
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.action.counter.terrorist.combat.critical.range.shooting.gun.war.ops.shooter.attack.elite.mission.killer");
    }
}
