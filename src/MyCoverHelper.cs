using System.Collections;
using UnityEngine;

/// <summary>
/// With the player in the shooter's range, stops the patrol, takes cover where the enemy stands and
/// fires at the player every few seconds.
/// </summary>
public class MyCoverHelper : MonoBehaviour
{
    public bool IsCovering;
    public float fireInterval = 3.0f;
    MyShooter _myShooter;
    MyMovementBehaviour _myMovementBehaviour;
    Transform player;

    void Start()
    {
        _myShooter = GetComponent<MyShooter>();
        _myMovementBehaviour = GetComponent<MyMovementBehaviour>();
        player = FindObjectOfType<FPSPlayer>().transform;
    }

    void Update()
    {
        // A dead enemy's shooter is off: it leaves cover and fires no more
        if (!_myShooter.enabled)
        {
            IsCovering = false;
        }
        else if (!IsCovering && Vector3.Distance(transform.position, player.position) <= _myShooter.weaponRange)
        {
            _myMovementBehaviour.targetFound = true;
            IsCovering = true;
            StartCoroutine(FireAtPlayer());
        }
    }

    IEnumerator FireAtPlayer()
    {
        while (IsCovering)
        {
            transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
            _myShooter.StartCoroutine(_myShooter.StartFire());
            yield return new WaitForSeconds(fireInterval);
        }
    }
}
