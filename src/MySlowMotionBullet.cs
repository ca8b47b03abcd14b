using UnityEngine;

/// <summary>
/// The slow-motion bullet: flies to the enemy's hit collider, then kills that enemy and puts time
/// back to normal.
/// </summary>
public class MySlowMotionBullet : MonoBehaviour
{
    public float speed = 100.0f;

    void Update()
    {
        Transform target = MyEnemyDamage.hitCollider;
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        if (transform.position == target.position)
        {
            target.GetComponentInParent<MyEnemyDamage>().EnenmyDead_Anim();
            Time.timeScale = 1;
            Destroy(gameObject);
        }
    }
}
