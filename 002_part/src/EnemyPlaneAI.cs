using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enemy plane. It flies forward at speed, turning toward the player; while RangeController has it
/// in range it can be the reticle's target and fires its bullet at the player every fireInterval.
/// </summary>
[Serializable]
public class EnemyPlaneAI : MonoBehaviour
{
    public EnemyType enemyType;
    public Transform minimapIcon;
    public GameObject bullet;
    public float speed;
    public float turnSpeed;
    public float fireInterval;

    /// <summary>
    /// The enemies in range now; destroyed ones read as null until ReticleController drops them.
    /// </summary>
    [NonSerialized]
    public static List<EnemyPlaneAI> enemiesInRange = new List<EnemyPlaneAI>();

    private bool inRange;
    private float lastFireTime;

    public EnemyPlaneAI()
    {
        this.speed = 10;
        this.turnSpeed = 0.5f;
        this.fireInterval = 1;
    }

    public virtual void isInRange()
    {
        this.inRange = true;
        this.lastFireTime = Time.time;
        if (!enemiesInRange.Contains(this))
        {
            enemiesInRange.Add(this);
        }
    }

    public virtual void isOutOfRange()
    {
        this.inRange = false;
        enemiesInRange.Remove(this);
    }

    public virtual void Update()
    {
        Transform player = PlayerPlaneControl.playerTransform;
        if (player != null)
        {
            Quaternion towardPlayer = Quaternion.LookRotation(player.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, towardPlayer, this.turnSpeed * Time.deltaTime);
        }
        transform.position = transform.position + transform.forward * this.speed * Time.deltaTime;
        if (this.inRange && player != null && Time.time - this.lastFireTime >= this.fireInterval)
        {
            this.lastFireTime = Time.time;
            Instantiate(this.bullet, transform.position, Quaternion.LookRotation(player.position - transform.position));
        }
    }
}
