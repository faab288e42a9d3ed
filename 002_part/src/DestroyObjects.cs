/*
 * Destroys any game object that collides with this one, on the first frame of contact.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyObjects : MonoBehaviour
{
    public virtual void OnCollisionEnter(Collision collision)
    {
        UnityEngine.Object.Destroy(collision.gameObject);
    }

    public virtual void Main()
    {
    }
}
