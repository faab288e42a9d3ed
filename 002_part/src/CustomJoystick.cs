using System;
using UnityEngine;

/// <summary>
/// On-screen stick for touch screens. position is the held touch's offset from the stick's centre
/// over its radius, at most 1 long, and zero when nothing touches.
/// </summary>
[Serializable]
public class CustomJoystick : MonoBehaviour
{
    [NonSerialized]
    public static Vector2 position;

    public Vector2 center;
    public float radius;

    public CustomJoystick()
    {
        this.center = new Vector2(120, 120);
        this.radius = 80;
    }

    public virtual void Update()
    {
        if (Input.touchCount == 0 || Input.touches[0].phase == TouchPhase.Ended)
        {
            position = Vector2.zero;
            return;
        }
        Vector2 offset = (Input.touches[0].position - this.center) / this.radius;
        if (offset.magnitude > 1)
        {
            offset = offset / offset.magnitude;
        }
        position = offset;
    }
}
