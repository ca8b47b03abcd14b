// Stand-in for the first-person player package's PlayerWeapons: the weapons the player holds.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;

    // Gives each weapon in weaponOrder; every weapon's ammo is what the shop saved for it
    public void GiveAllWeaponsAndAmmo()
    {
        foreach (GameObject weapon in weaponOrder)
        {
            if (weapon)
            {
                weapon.SetActive(true);
            }
        }
        foreach (WeaponBehavior weaponBehavior in GetComponentsInChildren<WeaponBehavior>(true))
        {
            weaponBehavior.ammo = PlayerPrefs.GetInt("wAmmo" + weaponBehavior.Weapoin_ID);
        }
    }
}
