/*
 * Once enabled, deletes the object tagged "DeathCamera" after 2 seconds and this object after 5,
 * on two independent scaled-time waits that stretch under slow motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyRemoveBody : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(RemoveBody());
        StartCoroutine(RemoveBodyCamera());
    }
    IEnumerator RemoveBodyCamera()
    {
        yield return new WaitForSeconds(2);
        Destroy(GameObject.FindGameObjectWithTag("DeathCamera"));
    }

    IEnumerator RemoveBody()
    {
        yield return new WaitForSeconds(5f);
        Destroy(gameObject);
    }


}
