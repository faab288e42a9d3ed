/*
 * Pushes the rigidbody with the device tilt each frame. After movement, it turns the transform by
 * the distance travelled so the ball looks like it rolls.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
    public Vector3 tilt;
    public float speed;
    private float circ;
    private Vector3 previousPosition;

    public RollABall()
    {
        this.tilt = Vector3.zero;
    }

    public virtual void Start()
    {
        // Uses the collider's x extent as the radius; for example, a radius of 0.5 gives a
        // circumference of about 3.14, so 3.14 units of travel make one full turn.
        this.circ = 2 * Mathf.PI * GetComponent<Collider>().bounds.extents.x;
        this.previousPosition = transform.position;
    }

    public virtual void Update()
    {
        this.tilt.x = -Input.acceleration.y;
        this.tilt.z = Input.acceleration.x;
        GetComponent<Rigidbody>().AddForce((this.tilt * this.speed) * Time.deltaTime);
    }

    public virtual void LateUpdate()
    {
        Vector3 vector = transform.position - this.previousPosition;
        // Travel along z becomes rotation about x, and travel along -x becomes rotation about z,
        // each converted to degrees as distance / circ * 360.
        vector = new Vector3(vector.z, 0, -vector.x);
        transform.Rotate((vector / this.circ) * 360.0f, Space.World);
        this.previousPosition = transform.position;
    }

    public virtual void Main()
    {
    }
}
