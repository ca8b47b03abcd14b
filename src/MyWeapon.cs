using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public  class MyWeapon : MonoBehaviour
{


    private enum WeaponType {
        Primary,
        secondary,
        Grenade,
        Medikit,
        other
    }
    [SerializeField]
    private WeaponType _weaponType;

    //Weapon Properties
    [SerializeField]
    private string weapon_Name;
    [SerializeField]

    private string weapon_Status;   //Purchased or NotPuchased
    [SerializeField]

    private int weapon_ID;
    [SerializeField]
    private int weapon_Price;   //if Price== 0 ,then the weapon will be Purchased
    [SerializeField]

    private bool isEquiped;

    private bool IsInit=false;




    MyWeaponAmmo _MyWeaponAmmo;

   //UI Managing and Settings
    [Space(10)]
    [Header("UI Managing and Settings")]
    public Text weaponPrice_Text;   //Check If the weapon Price is zero(Not For Sale i.e In Purchased Mode)
    public GameObject weaponEquiped_Text;   //Check if the weapon is equiped
    public GameObject weaponPurchased_Text; //Check if the weapon is purchased only
    public GameObject Buy_Button;       // Button of Buy Weapon Activated if Weapon is not For Sale only , disables afterward, and connected to Buy_Dlg
    public GameObject Buy_Dlg;       // Dialog of Buy Weapon, connected to Buy_Button
    public GameObject Equipe_Button;    // stuff all good with  Weapon Price == 0  , Equiped weapon disable eq_button and  IsEquiped weapon the enable eq button
    public GameObject NotEnoughCoins;   // dlg, activated only if coins not enough
    [Space(10)]
    [Header("UI Sounds")]
    public AudioClip buttonClickSound;
    AudioSource _audioSource;


    // Start is called before the first frame update
    void Start()
    {

        _audioSource = Camera.main.GetComponent<AudioSource>();
        Time.timeScale = 1;
        _MyWeaponAmmo = GetComponent<MyWeaponAmmo>();
        SetWeaponID();
        // Seeds price, status and default equip only once per weapon ID. After that the saved
        // values win, so later Inspector edits to price or status have no effect on that device.
        if(PlayerPrefs.GetString("IsInit" + GetWeaponID().ToString(),"false") == "false" )          //call only the first time initialized
        {
            print("Weapon Init");
            // Must run before EquipeWeapon, because EquipeWeapon calls UpdateUI, which reads the
            // saved price.
            UpdateWeapon_Properties(weapon_Price, weapon_Status);
            if (isEquiped)
            {
                EquipeWeapon();   // will run only at the first time initialise 
            }
            PlayerPrefs.SetString("IsInit" + GetWeaponID().ToString(), "true");  // this  weapon initialized
        }
        UpdateUI();

    }
    public int GetWeaponID()
    {
        // Key is weapon type, name and ID; when nothing is stored it falls back to the serialized
        // weapon_ID, and SetWeaponID writes that same value, so every per-weapon key below ends in
        // this ID.
        return PlayerPrefs.GetInt( _weaponType + "," + weapon_Name + weapon_ID , weapon_ID);
    }
    void SetWeaponID()
    {
        PlayerPrefs.SetInt(_weaponType + "," + weapon_Name + weapon_ID, weapon_ID);
    }
    public void UpdateWeapon_Properties( int wPrice, string  wStatus)
    {
        PlayerPrefs.SetInt("wPrice"+GetWeaponID().ToString(), wPrice);
        PlayerPrefs.SetString("wStatus"+ GetWeaponID().ToString(), wStatus);
    }
    public string GetWeapon_Status()
    {
        print("Weapon Price is Zero Now "+GetWeaponID());
        return PlayerPrefs.GetString("wStatus"+ GetWeaponID().ToString(), weapon_Status);
    }
    public int GetWeapon_Price()
    {
        return PlayerPrefs.GetInt("wPrice"+ GetWeaponID().ToString(), weapon_Price);
    }
    public void Buy()
    {
        _audioSource.PlayOneShot(buttonClickSound);
        int coins = MyCoinManager.Instance.GetCoins();
        // A saved price of 0 is what marks the weapon as owned. With 500 coins and a price of 300,
        // 200 coins remain and the price is stored as 0.
        if(coins >= GetWeapon_Price())
        {
            MyCoinManager.Instance.SetCoins(coins - GetWeapon_Price());
            UpdateWeapon_Properties(0, "Purchased");
            UpdateUI();
            _MyWeaponAmmo.UpdateUI();
        }
        else
        {
            NotEnoughCoins.SetActive(true);
        }

    }
  public int EquipedWeapon_ID()
    {
        // Returns 0 when nothing is equipped in this slot. The key is "Eq_W" plus the enum member
        // name, such as "Eq_WPrimary", and MyWeaponHelper reads those exact keys, so renaming enum
        // members breaks that link.
        return PlayerPrefs.GetInt("Eq_W"+_weaponType);
    }

    public void EquipeWeapon()
    {
        _audioSource.PlayOneShot(buttonClickSound);
        PlayerPrefs.SetInt("Eq_W" + _weaponType , GetWeaponID());
        UpdateUI();
    }
    /// <summary>
    /// UI Managing and Settings
    /// </summary>

    public void UpdateUI()
    {
        FindObjectOfType<MyCoinUI>().UpdateCoins_UI();
        weaponPrice_Text.text = GetWeapon_Price().ToString();
        // Ownership is decided here by price alone; the stored status string is never read by the
        // UI.
        if (GetWeapon_Price() == 0) // For Sale ?
        {
            weaponPrice_Text.gameObject.SetActive(false);   // Not For Sale  ,then Disable Price
            Buy_Button.SetActive(false);       //Not For Sale,Disable The Buy Button

            if (EquipedWeapon_ID()== GetWeaponID())       // set weapon Equiped
            {
                Equipe_Button.SetActive(false);
                weaponPurchased_Text.SetActive(false);
                weaponEquiped_Text.SetActive(true);
            }
            else   // set weapon purchased
            {
                Equipe_Button.SetActive(true);
                weaponPurchased_Text.SetActive(true);   //is Purchased 
                weaponEquiped_Text.SetActive(false);

            }


        }
        else  // For Sale ,Then Activate Price
        {
            weaponPrice_Text.gameObject.SetActive(true);    //For Sale

        }
    }
    IEnumerator UpdateUIWithDelay()
    {
        yield return new WaitForEndOfFrame();
        UpdateUI();

    }
}
