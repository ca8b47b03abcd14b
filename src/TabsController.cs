/*
 * Shows one of four tab panels at a time, each with a linked model, and plays a category sound on
 * every switch. Start turns all four tabs on behind the loading screen, then the Wait coroutine
 * hides tabs 1 to 3 and the loading screen one second later, leaving tab 0. OpenTab maps a name to
 * an index (Primary 0, Secondary 1, Grenade 2, Medikit 3) and uses that index in both arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TabsController : MonoBehaviour
{
    /// <summary>
    /// Tabs and linkedModels are parallel arrays: entry i of each belongs to the same category.
    /// OpenTab reads indices 0 to 3 of both arrays, so each needs at least four entries.
    /// </summary>
    public GameObject[] Tabs;
    public GameObject[] linkedModels;

    public AudioClip rifle_sound;
    public AudioClip pistol_sound;
    public AudioClip grenade_sound;
    public AudioClip medikit_sound;

    public AudioClip ButtonClickSound;
    public GameObject loadingScreen;

    /// <summary>
    /// Set in Start from this GameObject, so the sound methods need Start to have run and an
    /// AudioSource on the same object.
    /// </summary>
    AudioSource _audioSource;
    // Start is called before the first frame update
    void Start()
    {
        _audioSource = GetComponent<AudioSource>();

        // All four tabs stay active for one second under the loading screen. Wait then leaves only
        // tab 0 visible.
        Tabs[0].gameObject.SetActive(true);
        Tabs[1].gameObject.SetActive(true);
        Tabs[2].gameObject.SetActive(true);
        Tabs[3].gameObject.SetActive(true);

        StartCoroutine(Wait());
    }

    public void Play_Button_Sound()
    {
        // PlayOneShot layers the clip over anything already playing on the source instead of
        // cutting it off.
        _audioSource.PlayOneShot(ButtonClickSound);
    }    

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);

        // Only the panels are hidden here; linkedModels keep whatever active state they had in the
        // scene.
        Tabs[1].gameObject.SetActive(false);
        Tabs[2].gameObject.SetActive(false);
        Tabs[3].gameObject.SetActive(false);

        loadingScreen.SetActive(false);
    }
    /// <summary>
    /// The name must match exactly, case included; any other string plays no sound and changes
    /// nothing. Each branch turns off the other three tab and model pairs before turning on its
    /// own. For example, "Grenade" leaves only index 2 active.
    /// </summary>
    public void OpenTab(string Name)
    {
        if (Name == "Primary")
        {
            _audioSource.PlayOneShot(rifle_sound);

            Tabs[2].gameObject.SetActive(false);
            linkedModels[2].SetActive(false);

            Tabs[1].gameObject.SetActive(false);
            linkedModels[1].SetActive(false);
            
            Tabs[3].gameObject.SetActive(false);
            linkedModels[3].SetActive(false);

            Tabs[0].gameObject.SetActive(true);
            linkedModels[0].SetActive(true);


        }

        if (Name == "Secondary")
        {
            _audioSource.PlayOneShot(pistol_sound);

            Tabs[2].gameObject.SetActive(false);
            linkedModels[2].SetActive(false);

            Tabs[0].gameObject.SetActive(false);
            linkedModels[0].SetActive(false);

            Tabs[3].gameObject.SetActive(false);
            linkedModels[3].SetActive(false);

            Tabs[1].gameObject.SetActive(true);
            linkedModels[1].SetActive(true);


        }

        if (Name == "Grenade")
        {
            _audioSource.PlayOneShot(grenade_sound);

            Tabs[0].gameObject.SetActive(false);
            linkedModels[0].SetActive(false);

            Tabs[1].gameObject.SetActive(false);
            linkedModels[1].SetActive(false);

            Tabs[3].gameObject.SetActive(false);
            linkedModels[3].SetActive(false);

            Tabs[2].gameObject.SetActive(true);
            linkedModels[2].SetActive(true);

        }

        if (Name == "Medikit")
        {
            _audioSource.PlayOneShot(medikit_sound);

            Tabs[0].gameObject.SetActive(false);
            linkedModels[0].SetActive(false);

            Tabs[1].gameObject.SetActive(false);
            linkedModels[1].SetActive(false);

            Tabs[2].gameObject.SetActive(false);
            linkedModels[2].SetActive(false);

            Tabs[3].gameObject.SetActive(true);
            linkedModels[3].SetActive(true);
        }        
    }
}
