using System.Collections;
using UnityEngine;

/// <summary>
/// Turns on the level saved in LevelNumber and completes it when all its enemies are dead.
/// </summary>
public class MyLevelManager : MonoBehaviour
{
    public GameObject[] levels;     // the 20 groups of enemies, level 1 first
    public GameObject levelCompleteDlg;
    int levelNumber;
    int enemiesLeft;
    MyRewardsManager _myRewardsManager;

    void Start()
    {
        _myRewardsManager = FindObjectOfType<MyRewardsManager>();
        levelNumber = PlayerPrefs.GetInt("LevelNumber", 1);
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(i == levelNumber - 1);
        }
        enemiesLeft = levels[levelNumber - 1].GetComponentsInChildren<MyEnemyDamage>().Length;
    }

    // Called once for each enemy killed
    public void UpdateLevelCompletion()
    {
        _myRewardsManager.totalkills++;
        enemiesLeft--;
        if (enemiesLeft == 0)
        {
            StartCoroutine(CompleteLevel());
        }
    }

    // Waits for the end of the frame, so the last shot's head or body shot is counted
    IEnumerator CompleteLevel()
    {
        yield return new WaitForEndOfFrame();
        levelCompleteDlg.SetActive(true);
        _myRewardsManager.GiveRewardAfterLevelCompletion();
        // Opens the next level, up to the last one
        int nextLevel = Mathf.Min(levelNumber + 1, levels.Length);
        if (nextLevel > PlayerPrefs.GetInt("UnlockedLevelNumber", 1))
        {
            PlayerPrefs.SetInt("UnlockedLevelNumber", nextLevel);
        }
    }
}
