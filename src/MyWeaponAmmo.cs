/*
 * Keeps a saved ammo count for each weapon in PlayerPrefs, keyed by the ID from the MyWeapon on
 * the same object, and lets the player buy more with coins from MyCoinManager. Start seeds the
 * count once from Ammo_Amout. BuyAmmo charges a per-unit price and adds the ammo through
 * UpdateAmmo. UpdateUI shows the count and the buy button only when MyWeapon reports a price of
 * zero, which is the purchased state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyWeaponAmmo : MonoBehaviour
{
    /// <summary>
    /// Sets the coin price per unit in BuyAmmo; other has no price branch, so buying it only plays
    /// the click sound.
    /// </summary>
    enum AmmoType
    {
        Bullets,
        Grenades,
        Midikits,
        other
        
    }
    [SerializeField]
    AmmoType _AmmoType;
    [SerializeField]
    int Ammo_Amout;

    [SerializeField]
    bool isDefaultWeapon;

    MyWeapon _MyWeapon;
    //UI Managing and Settings
    [Space(10)]
    [Header("UI Managing and Settings")]
    public GameObject NotEnoughCoins;
    public Text bulletsRemaining_Text;
    public GameObject bulletsRemaining_Button;  
    public GameObject buyAmmo_Button;
    [Space(10)]
    [Header("UI Sounds")]
    public AudioClip buttonClickSound;
    AudioSource _audioSource;




    // Start is called before the first frame update
    void Start()
    {
        _audioSource = Camera.main.GetComponent<AudioSource>();
        _MyWeapon = GetComponent<MyWeapon>();
        // The IsInitAmmo flag makes this seeding happen once per weapon ID, so later loads keep
        // the saved count instead of resetting it to Ammo_Amout.
        if (PlayerPrefs.GetString("IsInitAmmo" + _MyWeapon.GetWeaponID().ToString(), "false") == "false")                    //call only the first time initialized        
            {
            PlayerPrefs.SetInt("wAmmo" + _MyWeapon.GetWeaponID().ToString(), Ammo_Amout);
            PlayerPrefs.SetString("IsInitAmmo" + _MyWeapon.GetWeaponID().ToString(), "true");  // this  weapon ammo initialized
            }
        
        UpdateUI();
    }
    void UpdateAmmo(int wAmmo)
    {
        // wAmmo is a delta added to the stored count; for example, 200 stored plus 30 bought saves
        // 230.
        wAmmo = wAmmo + PlayerPrefs.GetInt("wAmmo" + _MyWeapon.GetWeaponID().ToString(), Ammo_Amout);
        PlayerPrefs.SetInt("wAmmo" + _MyWeapon.GetWeaponID().ToString(), wAmmo);
        UpdateUI();
    }

    public int GetWeaponAmmo()
    {
        return PlayerPrefs.GetInt("wAmmo"+_MyWeapon.GetWeaponID().ToString(),Ammo_Amout);
    }

    public void BuyAmmo(int value)
    {
        _audioSource.PlayOneShot(buttonClickSound);
        if (_AmmoType == AmmoType.Bullets)
        {
            // Costs 5 coins per bullet: buying 30 costs 150, and with exactly 150 coins the >=
            // check still allows it and leaves 0.
            int valuex5 = 5 * value;
            int coins = MyCoinManager.Instance.GetCoins();
            if (coins >= valuex5)
            {

                MyCoinManager.Instance.SetCoins(coins - (valuex5));
                UpdateAmmo(value);
                print("Running IF of Buy Ammo");
            }
            else
            {
                NotEnoughCoins.SetActive(true);
            }

        }

        else if (_AmmoType == AmmoType.Grenades)
        {
            // Grenades cost 100 each, so buying 2 needs at least 200 coins, and otherwise only the
            // NotEnoughCoins dialog opens.
            int valuex100 = 100 * value;
            int coins = MyCoinManager.Instance.GetCoins();
            if (coins >= valuex100)
            {

                MyCoinManager.Instance.SetCoins(coins - (valuex100));
                UpdateAmmo(value);
            }
            else
            {
                NotEnoughCoins.SetActive(true);
            }

        }

        else if (_AmmoType == AmmoType.Midikits)
        {
            int valuex150 = 150 * value;
            int coins = MyCoinManager.Instance.GetCoins();
            if (coins >= valuex150)
            {

                MyCoinManager.Instance.SetCoins(coins - (valuex150));
                UpdateAmmo(value);
            }
            else
            {
                NotEnoughCoins.SetActive(true);
            }

        }
    }
    public void UpdateUI()
    {
        FindObjectOfType<MyCoinUI>().UpdateCoins_UI();
        // Buy stores a price of 0 on purchase, so zero here means the weapon is owned; the count
        // text is refreshed only in this branch.
        if (_MyWeapon.GetWeapon_Price() == 0) // Purchased ?
        {
            bulletsRemaining_Button.SetActive(true);    //Purchased,Activate Bullets Remaining AND Ammo Tap
            buyAmmo_Button.SetActive(true);
            bulletsRemaining_Text.text = GetWeaponAmmo().ToString();
        }
        else
        {
            bulletsRemaining_Button.SetActive(false);     //Not Purchased,Deactivate Bullets Remaining AND Ammo Tap
            buyAmmo_Button.SetActive(false);
        }
    }
}
