/*
 * Spins the object every frame about each local axis whose flag is set, at speed degrees per
 * second (default 2); with no flag set it stays still.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateObject : MonoBehaviour
{
    public float speed;
    public bool x;
    public bool y;
    public bool z;

    public RotateObject()
    {
        this.speed = 2;
    }

    public virtual void Update()
    {
        transform.Rotate((new Vector3((!this.x) ? 0 : 1, (!this.y) ? 0 : 1, (!this.z) ? 0 : 1) * Time.deltaTime) * this.speed);
    }

    public virtual void Main()
    {
    }
}
