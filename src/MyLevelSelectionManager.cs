using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

public class MyLevelSelectionManager : MonoBehaviour
{
    private int selectedIndex;
    public GameObject[] Objects;
    public GameObject levelLocked_Dlg;
    private int unlockedLevel;
    private int clickedNumber;
    public GameObject LoadingScreen;
    [Space]
    [Header("UI Sounds")]
    public AudioClip buttonClickSound;
    private AudioSource _audioSource;

    void Start()
    {
        _audioSource = Camera.main.GetComponent<AudioSource>();
        // Resets the time scale because gameplay can leave it at 0 (pause, time up) or slowed.
        Time.timeScale = 1;
        UpdateButton();
    }

    public void OnNext()
    {
        // Cycles through the level pages and wraps from the last page to the first.
        if (selectedIndex < Objects.Length - 1)
        {
            selectedIndex += 1;
            Objects[selectedIndex - 1].gameObject.SetActive(false);
            Objects[selectedIndex].gameObject.SetActive(true);
        }
        else
        {
            Objects[selectedIndex].gameObject.SetActive(false);
            Objects[0].gameObject.SetActive(true);
            selectedIndex = 0;
        }
        PlayClickSound();
    }

    public void OnPrevious()
    {

        // Going back from the first page wraps to the last page.
        if (selectedIndex == 0)
        {
            selectedIndex = Objects.Length - 1;
            Objects[0].gameObject.SetActive(false);
            Objects[selectedIndex].gameObject.SetActive(true);
        }
        else
        {
            Objects[selectedIndex].gameObject.SetActive(false);
            selectedIndex -= 1;
            Objects[selectedIndex].gameObject.SetActive(true);
        }
        PlayClickSound();
    }
    /// <summary>
    /// Marks levels at or beyond the unlocked count as locked and the rest as unlocked, and labels
    /// every button with its one-based number. This acts only on the page shown at Start.
    /// </summary>
    void UpdateButton()
    {
        unlockedLevel = PlayerPrefs.GetInt("UnlockedLevelNumber", 0);
        // A stored value of 0 means nothing is saved yet, so level 1 is unlocked by default.
        if (unlockedLevel == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevelNumber", 1);
            unlockedLevel = PlayerPrefs.GetInt("UnlockedLevelNumber");
        }
        //Accessing All Locked Buttons
        for (int j = unlockedLevel; j < Objects[selectedIndex].transform.childCount; j++)
        {
            Objects[selectedIndex].transform.GetChild(j).transform.GetChild(1).gameObject.SetActive(true);//Lock Signiture
            Objects[selectedIndex].transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = (j + 1).ToString();//Updates Text Value 
        }
        //Accessing All Unlocked Button
        for (int j = Mathf.Min(unlockedLevel, Objects[selectedIndex].transform.childCount) - 1; j >= 0; j--)
        {
            Objects[selectedIndex].transform.GetChild(j).transform.GetChild(1).gameObject.SetActive(false);
            Objects[selectedIndex].transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = (j + 1).ToString();//UpdtesText Value 
        }
    }

    //Button Will be Hightligthed Before Calling This Function
    //This Function Will Wait For CLicking On Clicked Button
    public void ButtonClicked()
    {
        // The level comes from the digits in the button's name, for example "Level 12" gives 12. A
        // name with no digits gives an empty string, which Convert.ToInt32 cannot parse.
        string buttonName = EventSystem.current.currentSelectedGameObject.name;

        string NumberOnButton = Regex.Replace(buttonName, "[^0-9]", string.Empty);
        clickedNumber = System.Convert.ToInt32(NumberOnButton);

        if (!IsClickedLevelLocked())
        {
            // Greys the highlight of an unlocked button to show it is selected.
            ColorBlock colors = Objects[selectedIndex].transform.GetChild(clickedNumber - 1).GetComponent<Button>().colors;
            colors.highlightedColor = Color.gray;
            Objects[selectedIndex].transform.GetChild(clickedNumber - 1).GetComponent<Button>().colors = colors;
            PlayClickSound();
        }
        else
        {
            print("running Else");
        }

    }

    /// <summary>
    /// True when the clicked level is locked, so the player cannot play it
    /// </summary>
    bool IsClickedLevelLocked()
    {
        print("Selected Index " + selectedIndex);
        // A level counts as locked when child 1 of its button, the lock icon, is active. The child
        // index is clickedNumber minus 1.
        return Objects[selectedIndex].transform.GetChild(clickedNumber - 1).transform.GetChild(1).gameObject.activeInHierarchy;

    }

    /// <summary>
    /// Uses clickedNumber from the last ButtonClicked, and does nothing before one; the Gameplay
    /// scene reads LevelNumber from prefs.
    /// </summary>
    public void Play()
    {
        // Nothing to play until a level button is chosen
        if (clickedNumber == 0)
        {
            return;
        }
        // Checks If Level is Actibve Or Not
        if (!IsClickedLevelLocked())
        {
            PlayClickSound();
            LoadingScreen.SetActive(true);
            PlayerPrefs.SetInt("LevelNumber", clickedNumber);
            print("Level Number Is " + PlayerPrefs.GetInt("LevelNumber"));
            SceneManager.LoadScene("Gameplay");
        }
        else
        {
            levelLocked_Dlg.SetActive(true);/////Show Clicked Lokced Level Message
        }

    }

    public void PlayClickSound()
    {
        _audioSource.PlayOneShot(buttonClickSound);
    }
}
