using System;
using UnityEngine;
[Serializable]
public class ScrollGuiContainer : MonoBehaviour
{
	public ScrollGuiContainer()
	{
	}

	public virtual void Start()
	{
		// Starts at a random height of 1 to 2. The int overload of Random.Range excludes its
		// maximum, so x is either -height or 0.
		float num = (float)UnityEngine.Random.Range(1f, 2f);
		float num2 = (float)(num * (float)UnityEngine.Random.Range(-1, 1));
		Vector3 position = this.transform.position;
		position.x = num2;
		this.transform.position = position;
		float num3 = (float)num;
		Vector3 position2 = this.transform.position;
		position2.y = num3;
		this.transform.position = position2;
	}

	public virtual void Update()
	{
		if (!(this.transform.position != Vector3.zero))
		{
			// Removes only this component, not the object, once it has reached the origin.
			UnityEngine.Object.Destroy(this);
			return;
		}
		// t is Time.time / 2, which is 1 or more from two seconds after game start. From then on
		// the position snaps straight to zero.
		float num = (float)Mathf.Lerp((float)this.transform.position.x, 0, (float)Time.time / 2);
		Vector3 position = this.transform.position;
		position.x = num;
		this.transform.position = position;
		float num2 = (float)Mathf.Lerp((float)this.transform.position.y, 0, (float)Time.time / 2);
		Vector3 position2 = this.transform.position;
		position2.y = num2;
		this.transform.position = position2;
	}

	public virtual void Main()
	{
	}
}
