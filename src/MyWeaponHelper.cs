using UnityEngine;

public class MyWeaponHelper : MonoBehaviour
{
    PlayerWeapons _playerWeapons;
    WeaponBehavior p_WeaponBehavior;
    WeaponBehavior s_WeaponBehavior;
    WeaponBehavior[] weaponBehaviors;
    Transform myTransform;
    int p_weaponNumber;
    int s_weaponNumber;


    public GameObject[] Weapons;

    // Start is called before the first frame update
    public void Start()
    {
        myTransform = transform;
        weaponBehaviors = myTransform.GetComponentsInChildren<WeaponBehavior>(true);
        _playerWeapons = GetComponent<PlayerWeapons>();

            // These are the keys MyWeapon.EquipeWeapon writes, and the values are weapon IDs.
            // Weapons is indexed as ID - 1, so IDs must start at 1 and follow array order. An
            // unset key gives 0, which leaves that slot as PlayerWeapons has it.
            p_weaponNumber = PlayerPrefs.GetInt("Eq_WPrimary");
            s_weaponNumber = PlayerPrefs.GetInt("Eq_Wsecondary");

        // Set the player equipped weapons
        if (p_weaponNumber > 0)
        {
            _playerWeapons.weaponOrder[1] = Weapons[p_weaponNumber - 1];   // id
        }
        if (s_weaponNumber > 0)
        {
            _playerWeapons.weaponOrder[2] = Weapons[s_weaponNumber - 1];
        }

        // Runs after weaponOrder is filled, so the weapons handed over are the equipped ones.
        _playerWeapons.GiveAllWeaponsAndAmmo();
        


    }
    public void  UpdateRemaining_Ammo()
    {
        int Amount;

        // Create clips for remaining bullets
        foreach (WeaponBehavior weaponBehavior in weaponBehaviors)
        {
            // Saves ammo plus bulletsLeft under the "wAmmo" key that the shop displays and adds
            // to.
            Amount = weaponBehavior.ammo + PlayerPrefs.GetInt("bulletsLeft" + weaponBehavior.Weapoin_ID);
            PlayerPrefs.SetInt("wAmmo" + weaponBehavior.Weapoin_ID, Amount);

        }
    }
}
