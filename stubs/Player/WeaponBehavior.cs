// Stand-in for the first-person player package's WeaponBehavior: one weapon's ID and ammo.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public int Weapoin_ID;
}
