using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// Enemy gun: a raycast from gunEnd hurts the player when it hits layer 11.
/// </summary>
public class MyShooter : MonoBehaviour
{
    FPSPlayer _fpsPlayer;
    AudioSource gunAudio;                    // Reference to the audio source which will play our shooting sound.
    public Transform gunEnd;
    public float weaponRange = 50.0f;       // Distance in Unity units over which the enemy can fire.
    public float damageToPlayer = 2f;
    public GameObject fireParticle;
    WaitForSeconds shotDuration = new WaitForSeconds(0.07f);        // WaitForSeconds object used by our FireEffect coroutine, determines how long the fire effect remains visible.
    public bool startFiring;

    bool isFiring;

    Animator _animator;

    public AudioClip gunSound;

    NavMeshAgent _navmeshAgent;
    MyCoverHelper _myCoverHelper;
    CapsuleCollider _collider;
    Transform player;
    float colliderHeight;

    void Start()
    {

        gunAudio = GetComponent<AudioSource>();
        _animator = GetComponent<Animator>();
        _fpsPlayer = FindObjectOfType<FPSPlayer>();

        _navmeshAgent = GetComponent<NavMeshAgent>();
        _collider = GetComponent<CapsuleCollider>();
        _myCoverHelper = GetComponent<MyCoverHelper>();
        colliderHeight = _collider.height;
    }



    IEnumerator FireEffect()
    {
        fireParticle.SetActive(true);
        yield return shotDuration;
        fireParticle.SetActive(false);
    }

    public IEnumerator Fire()
    {////////////////////// CALLED FOR SHOTING
        // Restores full collider height while shooting, since Update shrinks it while covering.
        _collider.height = colliderHeight;
        StartCoroutine(FireEffect());
        gunEndParent = gunEnd.parent.gameObject;
        // Unparents gunEnd during the shot and restores it after one second. gunEndParent must be
        // set before the parent is cleared.
        gunEnd.parent = null;


        RaycastHit hit;

        if (Physics.Raycast(gunEnd.position, gunEnd.forward, out hit, weaponRange))
        {
            Debug.DrawLine(gunEnd.position, hit.collider.transform.position, Color.red, 2);
            if (hit.collider.gameObject.layer == 11)///======================Player Layer
            {
                _fpsPlayer.ApplyDamage(damageToPlayer, null, false);
            }


        }
        else

        {
            // No hit: draws a 10-unit debug ray so the shot can still be seen.
            Vector3 lineEnd = gunEnd.TransformDirection(Vector3.forward) * 10;
            Debug.DrawRay(gunEnd.position, lineEnd, Color.red, 1);
        }

        gunAudio.volume = 0.3f;
        gunAudio.PlayOneShot(gunSound);
        yield return new WaitForSeconds(1f);

        isFiring = false;
        _animator.SetBool("shoot", false);
        gunEnd.parent = gunEndParent.transform;
    }

    void Update()
    {
        // Crouch and the short collider apply only when not firing and in cover.
        if (!isFiring && _myCoverHelper.IsCovering)
        {
            _animator.SetBool("crouch", true);//for gun direction
            _collider.height = 0.6f; ////for gun direction
        }

    }
    GameObject gunEndParent;
    public IEnumerator StartFire()
    {
        // The agent stays disabled after firing; nothing here turns it back on.
        _navmeshAgent.enabled = false;

        _animator.SetBool("shoot", true);
        _animator.SetBool("crouch", false);
        _animator.SetBool("walk", false);
        _animator.SetBool("run", false);
        yield return new WaitForSeconds(.5f);
        isFiring = true;


        // The shot is fired only if the enemy is still in cover after the 0.5 second wind-up;
        // else the wind-up is undone.
        if (_myCoverHelper.IsCovering)
        {
            StartCoroutine(Fire());
        }
        else
        {
            isFiring = false;
            _animator.SetBool("shoot", false);
        }

    }

    public void StopFiring()
    {
        _navmeshAgent.enabled = false;
        _animator.SetBool("walk", false);
    }



}
