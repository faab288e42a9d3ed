using System;
using UnityEngine;

/// <summary>
/// Camera that follows its target from behind and above, easing toward that spot by damping per
/// second, and looks at the target.
/// </summary>
[Serializable]
public class SmoothFollow3D : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float damping;

    public SmoothFollow3D()
    {
        this.distance = 10;
        this.height = 3;
        this.damping = 5;
    }

    public virtual void LateUpdate()
    {
        if (this.target == null)
        {
            return;
        }
        Vector3 wantedPosition = this.target.position - this.target.forward * this.distance + Vector3.up * this.height;
        transform.position = Vector3.Lerp(transform.position, wantedPosition, this.damping * Time.deltaTime);
        transform.LookAt(this.target);
    }
}
