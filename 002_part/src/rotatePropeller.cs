/*
 * Rotates the object by rotateSpeed degrees every frame, so its spin rate follows the frame rate.
 */
using System;
using UnityEngine;
[Serializable]
public class rotatePropeller : MonoBehaviour
{
	public Vector3 rotateSpeed;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		this.transform.Rotate(this.rotateSpeed);
	}

	public virtual void Main()
	{
	}
}
