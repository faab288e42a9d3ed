/*
 * Places the object at a random spot and pulls it toward the origin. On arrival it removes only
 * this script, not the object.
 */
using System;
using UnityEngine;
[Serializable]
public class ScrollGuiContainer : MonoBehaviour
{
	public virtual void Start()
	{
		float height = UnityEngine.Random.Range(1f, 2f);
		Vector3 position = this.transform.position;
		// Integer Random.Range(−1, 1) returns −1 or 0, so x is −height or 0.
		position.x = height * UnityEngine.Random.Range(-1, 1);
		this.transform.position = position;
		Vector3 position2 = this.transform.position;
		position2.y = height;
		this.transform.position = position2;
	}

	public virtual void Update()
	{
		if (!(this.transform.position != Vector3.zero))
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		Vector3 position = this.transform.position;
		// The lerp fraction grows with total game time, so after two seconds of play each step
		// lands on 0.
		position.x = Mathf.Lerp(position.x, 0, Time.time / 2);
		this.transform.position = position;
		Vector3 position2 = this.transform.position;
		position2.y = Mathf.Lerp(position2.y, 0, Time.time / 2);
		this.transform.position = position2;
	}

	public virtual void Main()
	{
	}
}
