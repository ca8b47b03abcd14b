/*
 * Tracks one enemy's health, shows it on a bar under the "Player Canvas" object and runs the death
 * sequence. Hits arrive through the two ReceiveDamage overloads, which pick a damage amount and
 * pass it to ApplyDamage. ApplyDamage subtracts it, starts the bar update, and then either fires
 * the slow-motion bullet or calls EnenmyDead_Anim. Start must run before any hit, since every path
 * uses the references it looks up. bulletSpawn and hitCollider are static, so each bullet hit on
 * any enemy overwrites the point the slow-motion bullet is spawned from.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MyEnemyDamage : MonoBehaviour
{
    public bool isAlive;
    /// <summary>
    /// Starts at 100, the same value UpdateUI divides by to get the bar fill.
    /// </summary>
    float enemyHealth = 100.0f;
    /// <summary>
    /// Used for ordinary body shots: from 100 at 20 per shot, the fifth shot brings health to
    /// exactly 0. Instant kills overwrite it with the remaining health.
    /// </summary>
    public float damageAmount = 20.0f;
    Animator _animator;
    MyShooter _myShooter;
    /// <summary>
    /// SlowMotionEffect clears this after use, so another slow-motion kill needs it set again from
    /// outside.
    /// </summary>
    public bool activeSlowMotionEffect;
    bool lastShot;

    MyCover _myCover;
    MyLevelManager _myLevelManager;
    MyRewardsManager _myRewardsManager;

    /////////////Effect Prefab//////////
    public GameObject slowMotionCamera;
    public GameObject DeathCamera;
    public GameObject bulletPrefab;

    /////Slow Motion/////////////////
    public float slowMotionDeathTime = 0.7f;
    public float slowMotionTime = 5.0f;
    float slowdownFactor = 0.08f;
    /// <summary>
    /// Overwritten by every ReceiveDamage call, so only the latest hit's weapon decides.
    /// </summary>
    bool weaponAllowedForSlowMotion = true;
    public static Transform bulletSpawn;
    public static Transform hitCollider;
    Rigidbody[] rb;
    void Start()
    {
        _myRewardsManager = FindObjectOfType<MyRewardsManager>();
        _myLevelManager = FindObjectOfType<MyLevelManager>();  /// Asigning referneces
        _myCover = FindObjectOfType<MyCover>();
        _myShooter = GetComponent<MyShooter>();
        isAlive = true;
        _animator = GetComponent<Animator>();
        _audioSource = GetComponent<AudioSource>();
        PlayerCanvas = GameObject.Find("Player Canvas");
    }

    void Update()
    {
    }
    /// <summary>
    /// Slow motion needs the flag, a hit that leaves health at exactly 0 and a weapon that allows
    /// it. That branch does not call EnenmyDead_Anim. Every other hit goes to EnenmyDead_Anim,
    /// which does nothing while health is above 0.
    /// </summary>
    void ApplyDamage(float amount)
    {
        enemyHealth -= amount;
        StartCoroutine("UpdateUI");

        if (activeSlowMotionEffect && CheckLastShot() && weaponAllowedForSlowMotion)
        {
            SlowMotionEffect();
            PlayerCanvas.transform.GetChild(0).gameObject.SetActive(false);////Disablling Destroy Ui
        }
        else
        {

            EnenmyDead_Anim();
        }
    }
    /// <summary>
    /// Acts only once health is 0 or below. It clears the animator states, turns off IK, movement,
    /// navigation and the shooter, reports the kill to the level manager and enables MyRemoveBody
    /// to clear the body later.
    /// </summary>
    public void EnenmyDead_Anim()
    {
        if (enemyHealth <= 0)
        {
            _animator.SetBool("shoot", false);
            _animator.SetBool("crouch", false);

            _animator.SetBool("walk", false);
            _animator.SetBool("run", false);
            _animator.SetBool("dead", true);
            GetComponent<IKControl>().enabled = false;//IK Control
            GetComponent<MyMovementBehaviour>().enabled = false;//Basic Moement Behaviour
            GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            _myShooter.enabled = false;
            _myLevelManager.UpdateLevelCompletion();
            _myShooter.StopFiring();




            isAlive = false;
            // With isAlive now false, UpdateUI hides the bar at once instead of waiting.
            StartCoroutine(UpdateUI());
            GetComponent<MyRemoveBody>().enabled = true;
            // Removing this component blocks further hits; Unity destroys it at the end of the
            // frame, so the lines after it still run.
            Destroy(GetComponent<MyEnemyDamage>());    //To Aviod further Damage

            _audioSource.volume = 1;
            _audioSource.PlayOneShot(deathSound);
        }
    }


    //Update The Player UI When Player Receives Damage
    IEnumerator UpdateUI()
    {
        if (isAlive)
        {
            if (enemyHealth >= 0)
            {
                PlayerCanvas.transform.GetChild(0).gameObject.SetActive(true);
                // Health 60 fills the bar to 0.6, and the bar is hidden again 0.5 seconds later.
                PlayerCanvas.transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = enemyHealth / 100;
            }
            yield return new WaitForSeconds(0.5f);
            PlayerCanvas.transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            PlayerCanvas.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    //if enemey is attacked by grenade
    public void ReceiveDamage(string name, bool slowMotionAllowed)
    {
        print("Calling Grenades on Player Name  : " + gameObject.name);

        weaponAllowedForSlowMotion = slowMotionAllowed;//Allwed Slow motion to work with grenade

        // A grenade damages this enemy only once and removes all remaining health, leaving it at
        // exactly 0. Any other name does nothing here.
        if (name == "Grenade" && grenadeDamageReceived == false)
        {
            damageAmount = enemyHealth;
            ApplyDamage(damageAmount);

            grenadeDamageReceived = true;
            PlayerCanvas.transform.GetChild(1).gameObject.SetActive(true);                      ////Show Text
            PlayerCanvas.transform.GetChild(1).GetComponent<Text>().text = "+" + 20;   ////Showing Damage Amount Text
        }
    }
    bool grenadeDamageReceived;
    AudioSource _audioSource;
    public AudioClip headshotSound;
    public AudioClip deathSound;
    public AudioClip bodyshotSound;
    GameObject PlayerCanvas;
    public void ReceiveDamage(Transform point, Transform hitCol, string name, string tag, int gunId, bool slowMotionAllowed)
    {
        // Kept for SlowMotionEffect, which spawns its bullet at this point.
        bulletSpawn = point;//spawn point of bullets
        hitCollider = hitCol;///Hit collider of Enemy
        weaponAllowedForSlowMotion = slowMotionAllowed;///Allwed Slow motion to work 
        // A head hit removes all remaining health, counts as a head shot and shows a "+20" reward
        // text.
        if (name == "Head" && isAlive == true)
        {
            _audioSource.volume = 1;
            _audioSource.PlayOneShot(headshotSound);
            damageAmount = enemyHealth;

            ApplyDamage(damageAmount);

            PlayerCanvas.transform.GetChild(1).gameObject.SetActive(true);    ////Show Text
            PlayerCanvas.transform.GetChild(1).GetComponent<Text>().text = "+" + 20;/// damage amount Text
            _myRewardsManager.HeadShots++;
        }
        else if (name != "Head" && isAlive == true)// re assign tag if you changed the enemy
        {
            // Non-head hits only do damage when the collider tag is "Flesh"; any other tag is
            // ignored.
            if (tag == "Flesh")
            {
                _audioSource.volume = 1;
                _audioSource.PlayOneShot(bodyshotSound);
                // Gun ids 11 and 7 kill with one body shot by dealing the remaining health.
                if (gunId == 11)
                {
                    damageAmount = enemyHealth;///Inastant kill
                    ApplyDamage(damageAmount);
                }
                else if(gunId==7)
                {
                    damageAmount = enemyHealth;///Inastant kill
                    ApplyDamage(damageAmount);
                }
                else
                {
                    ApplyDamage(damageAmount);
                }
                    

                // The body-shot reward text and count are given only when this hit leaves health
                // at exactly 0.
                if (enemyHealth == 0)
                {
                    PlayerCanvas.transform.GetChild(1).gameObject.SetActive(true);    ////Show Text
                    PlayerCanvas.transform.GetChild(1).GetComponent<Text>().text = "+" + 30;/// damage amount Text
                    _myRewardsManager.BodyShots++;
                }
            }
        }

    }

    bool CheckLastShot()
    {
        if (enemyHealth == 0)
            return true;
        else
            return false;


    }

    public void SlowMotionEffect()
    {

        GameObject obj = Instantiate(bulletPrefab, bulletSpawn.position, bulletSpawn.rotation);
        Debug.DrawRay(bulletSpawn.position, transform.forward, Color.blue, 10);

        // Time.timeScale is global, so the whole game runs at 8 percent speed until it is set
        // back; MyMovementBehaviour.Start restores it to 1.
        Time.timeScale = slowdownFactor;
        activeSlowMotionEffect = false;
    }

}
