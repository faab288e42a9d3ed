using System;
using UnityEngine;

/// <summary>
/// Missile reticle. It picks the in-range enemy nearest to the player and keeps the reticle on it.
/// </summary>
[Serializable]
public class ReticleController : MonoBehaviour
{
    public GameObject reticle;
    [NonSerialized]
    private static ReticleController instance;

    public virtual void Awake()
    {
        instance = this;
    }

    public static ReticleController sharedInstance()
    {
        return instance;
    }

    /// <summary>
    /// The in-range enemy nearest to the player, or null when none is in range.
    /// </summary>
    public virtual GameObject getTarget()
    {
        EnemyPlaneAI.enemiesInRange.RemoveAll(enemy => enemy == null);
        Transform player = PlayerPlaneControl.playerTransform;
        GameObject nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (EnemyPlaneAI enemy in EnemyPlaneAI.enemiesInRange)
        {
            float distance = player != null ? Vector3.Distance(enemy.transform.position, player.position) : 0;
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearest = enemy.gameObject;
            }
        }
        return nearest;
    }

    /// <summary>
    /// Hides the reticle for good; its Update stops.
    /// </summary>
    public virtual void deactivate()
    {
        this.enabled = false;
        this.reticle.SetActive(false);
    }

    public virtual void Update()
    {
        GameObject target = this.getTarget();
        this.reticle.SetActive(target != null);
        if (target != null)
        {
            this.reticle.transform.position = target.transform.position;
        }
    }
}
