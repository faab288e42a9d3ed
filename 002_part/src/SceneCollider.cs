/*
 * Scenery collisions kill the player by setting health to −1 and make seekers run SelfDestroy;
 * other objects are ignored.
 */
using System;
using UnityEngine;
[Serializable]
public class SceneCollider : MonoBehaviour
{
	public virtual void OnCollisionEnter( Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			PlayerPlaneControl.sharedInstance().healthScript.health = -1;
		}
		else
		{
			if (collision.gameObject.tag == "seeker")
			{
				collision.gameObject.SendMessage("SelfDestroy");
			}
		}
	}

	public virtual void Main()
	{
	}
}
