/*
 * Copies this object's position, rotation and rigidbody velocity into static fields every
 * LateUpdate, so other scripts can read them without holding a reference to it.
 */
using UnityEngine;

[AddComponentMenu("Game/Chase Camera Target")]
public class ChaseTarget : MonoBehaviour
{
	private Transform mTrans;
	private Rigidbody mRb;

	public static Vector3 position = Vector3.zero;
	public static Quaternion rotation = Quaternion.identity;
	public static Vector3 velocity = Vector3.zero;

	void Start ()
	{
		mTrans = transform;
		mRb = GetComponent<Rigidbody>();
		// Called once here so the static values are set before the first frame ends.
		LateUpdate();
	}

	void LateUpdate()
	{
		position = mTrans.position;
		rotation = mTrans.rotation;
		velocity = (mRb != null) ? mRb.velocity : Vector3.zero;
	}
}
