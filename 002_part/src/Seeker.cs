/*
 * Flies a missile forward at a fixed speed, homing on the target the reticle reports at launch, or
 * on the player when seekForEnemy is false. The lock is assigned 0.05 s after Start. It is dropped
 * permanently once the heading turns more than 90 degrees from where it started. Scenery contact
 * triggers SelfDestroy with smoke, while hitting the side it seeks removes the missile silently.
 */
using System;
using UnityEngine;
[Serializable]
public class Seeker : MonoBehaviour
{
	public float speed;

	public int lifetime;

	public float lookingSpeed;

	public Transform smoke;

	public GameObject targetPlane;

	public bool seekForEnemy;

	private float startRotationY;

	private GameObject target;

	public Seeker()
	{
		this.speed = 0.05f;
		this.lifetime = 2000;
		this.lookingSpeed = 10;
		this.seekForEnemy = true;
	}

	public virtual void Start()
	{
		// Destroy's delay is in seconds, so the missile is removed 2000 seconds after launch
		// unless it hits something first.
		UnityEngine.Object.Destroy(this.gameObject, this.lifetime);
		this.startRotationY = this.transform.rotation.eulerAngles.y;
		// The target is read at launch but only becomes targetPlane after the delayed
		// enableLockOnTarget.
		this.target = ReticleController.sharedInstance().getTarget();
		this.Invoke("enableLockOnTarget", 0.05f);
	}

	public virtual void enableLockOnTarget()
	{
		if (this.seekForEnemy)
		{
			this.targetPlane = this.target;
		}
		else
		{
			this.targetPlane = PlayerPlaneControl.playerTransform.gameObject;
		}
	}

	public virtual void Update()
	{
		if (this.targetPlane != null)
		{
			if (this.seekForEnemy)
			{
				// Enemy-seeking turns gradually, by a slerp fraction of deltaTime × lookingSpeed
				// (about 0.17 at 60 fps with 10). Player-seeking snaps to face the player while
				// the player is active.
				Quaternion quaternion = Quaternion.LookRotation(this.targetPlane.transform.position - this.transform.position);
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, quaternion, Time.deltaTime * this.lookingSpeed);
			}
			else
			{
				if (this.targetPlane.activeSelf)
				{
					this.transform.LookAt(this.targetPlane.transform);
				}
			}
		}
		// If the heading has swung more than 90 degrees from launch, the lock is dropped and the
		// missile flies straight. The difference is taken across the wrap, so a launch at 350 now
		// at 10 differs by 20.
		float headingChange = Mathf.DeltaAngle(this.transform.rotation.eulerAngles.y, this.startRotationY);
		if (!(Mathf.Abs(headingChange) <= 90))
		{
			this.targetPlane = null;
		}
		this.transform.position = this.transform.position + this.transform.forward * this.speed * Time.deltaTime;
	}

	public virtual void SelfDestroy()
	{
		if (this.smoke != null)
		{
			UnityEngine.Object.Instantiate(this.smoke, this.transform.position, this.transform.rotation);
		}
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void OnCollisionEnter( Collision collision)
	{
		// Only the first contact point is read.
		ContactPoint contactPoint = collision.contacts[0];
		Quaternion quaternion = Quaternion.FromToRotation(Vector3.up, contactPoint.normal);
		Vector3 point = contactPoint.point;
		if (collision.gameObject.tag == "scenery")
		{
			this.SelfDestroy();
		}
		else
		{
			if (collision.gameObject.tag == "enemy" && this.seekForEnemy || collision.gameObject.tag == "Player" && !this.seekForEnemy)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
