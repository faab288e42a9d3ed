/*
 * Handles a pickup when the player's collider enters this trigger. An ItemMedicine pickup adds 50
 * armor, capped at 100, and an ItemMissile pickup adds 5 missiles. Each of these is passed to the
 * spawn controller's removeItem and spawns a sound object that is destroyed after 5 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable]
public class Item : MonoBehaviour
{
	public GameObject getItemSoundPrefab;

	public virtual void OnTriggerEnter( Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if (this.tag == "ItemMedicine")
			{
				ItemSpawnController.sharedInstance().removeItem(this.gameObject);
				PlayerPlaneControl.sharedInstance().setArmorCount(50);
				UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.getItemSoundPrefab, this.transform.position, Quaternion.identity), 5);
			}
			else
			{
				if (this.tag == "ItemMissile")
				{
					ItemSpawnController.sharedInstance().removeItem(this.gameObject);
					PlayerPlaneControl.sharedInstance().setMissileCount(5);
					UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.getItemSoundPrefab, this.transform.position, Quaternion.identity), 5);
				}
			}
			// Pickups with any other tag are still destroyed on player contact, with no effect and
			// no sound.
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
