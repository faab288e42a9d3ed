/*
 * Scrolls the object toward -z by 0.1 per frame while the player's health is above zero. Once it
 * passes z = -45, it jumps to z = 35 and turns by a random 180 to 199 degrees about y.
 */
using System;
using UnityEngine;

[Serializable]
public class TerrianMovement : MonoBehaviour
{
    public GameObject playerPlaneObject;
    public HealthScript health;

    public virtual void Start()
    {
        if (playerPlaneObject == null)
        {
            playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
        }
        // Update reads this HealthScript every frame, so the player object must carry one.
        this.health = playerPlaneObject.GetComponent("HealthScript") as HealthScript;
    }

    public virtual void Update()
    {
        if (this.health.health <= 0)
        {
            return;
        }
        Vector3 vector = transform.position;
        vector.z -= 0.1f;
        transform.position = vector;
        // The jump from -45 to 35 spans 80 units, which is about 800 frames of movement per loop.
        if (transform.position.z < -45)
        {
            Vector3 vector2 = transform.position;
            vector2.z = 35;
            transform.position = vector2;
            transform.Rotate(0, UnityEngine.Random.Range(180, 200), 0);
        }
    }

    public virtual void Main()
    {
    }
}
