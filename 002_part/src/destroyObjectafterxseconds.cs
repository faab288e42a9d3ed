/*
 * Destroys its game object six seconds after Start; Main, when called, makes the object jitter
 * every 0.1 seconds after a three-second delay.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyObjectafterxseconds : MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Object.Destroy(gameObject, 6);
    }

    public virtual void shake()
    {
        // Each axis offset is a random value in [-0.5, 0.5] scaled by 0.05, so one shake moves at
        // most 0.025 per axis.
        Vector3 vector = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)) * 0.002f * 25;
        transform.position = transform.position - vector;
    }

    public virtual void Main()
    {
        InvokeRepeating("shake", 3, 0.1f);
    }
}
