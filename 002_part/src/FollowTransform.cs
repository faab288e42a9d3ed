/*
 * Copies the target's position onto this object every frame, and also its forward direction when
 * faceForward is set.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;

    public virtual void Start()
    {
        // Caches this object's transform, so Update depends on Start having run first.
        this.thisTransform = transform;
    }

    public virtual void Update()
    {
        this.thisTransform.position = this.targetTransform.position;
        if (this.faceForward)
        {
            this.thisTransform.forward = this.targetTransform.forward;
        }
    }

    public virtual void Main()
    {
    }
}
