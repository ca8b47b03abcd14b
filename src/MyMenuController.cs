using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyMenuController : MonoBehaviour
{
    public AudioClip buttonClickSound;
    private AudioSource _audioSource;
    public GameObject[] Sound_OnOff_Sprites;
    public GameObject creditsDlg;

    private void Start()
    {
        _audioSource = Camera.main.GetComponent<AudioSource>();
    }

    public void PlayClickSound()
    {
        _audioSource.PlayOneShot(buttonClickSound);
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.action.counter.terrorist.combat.critical.range.shooting.gun.war.ops.shooter.attack.elite.mission.killer");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleDeveloper");
    }

    public void Ads_1()
    {
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy/");
    }

    public void SoundOn()
    {
        // Muting the AdsManager's AudioSource is the sound toggle; sprite 1 means on and sprite 0
        // means off.
        AdsManager.Instance.GetComponent<AudioSource>().mute = false;
        Sound_OnOff_Sprites[1].SetActive(true);
        Sound_OnOff_Sprites[0].SetActive(false);
    }
    public void SoundOff()
    {
        AdsManager.Instance.GetComponent<AudioSource>().mute = true;
        Sound_OnOff_Sprites[0].SetActive(true);
        Sound_OnOff_Sprites[1].SetActive(false);
    }
    public void removeAds()
    {
        IAPManager.Instance.Buy_NoAds();
    }

    public void CreditsDlg()
    {
        // The credits dialog is a child of this object; DestoryCredits finds it by its default
        // "(Clone)" name, so renaming the prefab breaks that removal.
        GameObject dlg = Instantiate(creditsDlg, transform);
        StartCoroutine(DestroyCreditsDlg(dlg));
    }
    IEnumerator DestroyCreditsDlg(GameObject dlg)
    {
        // Removed automatically after 31 seconds unless it is closed earlier; a dialog opened
        // later keeps its own 31 seconds.
        yield return new WaitForSeconds(31f);
        Destroy(dlg);
    }

    public void DestoryCredits()
    {
        Destroy(GameObject.Find("Credits Dlg(Clone)"));
    }


}
