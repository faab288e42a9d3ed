/*
 * Shows an enemy's minimap icon while its collider is inside this trigger and hides it on exit.
 * Colliders without EnemyPlaneAI are ignored.
 */
using System;
using UnityEngine;
[Serializable]
public class RadarLimitController : MonoBehaviour
{
	public virtual void OnTriggerEnter( Collider other)
	{
		EnemyPlaneAI enemy = other.gameObject.GetComponent<EnemyPlaneAI>();
		if (enemy == null)
		{
			return;
		}
		enemy.minimapIcon.gameObject.SetActive(true);
	}

	public virtual void OnTriggerExit( Collider other)
	{
		EnemyPlaneAI enemy = other.gameObject.GetComponent<EnemyPlaneAI>();
		if (enemy == null)
		{
			return;
		}
		enemy.minimapIcon.gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
