/*
 * Shakes the object for shakingTime seconds. The shake coroutine records the position, disables
 * smoothFollow3D and fighterController so they stop moving it, and raises a flag. While that flag
 * is set, Update cycles through three phases: snap to the recorded position, add the offset, then
 * subtract it. When time runs out the coroutine restores the position and re-enables both
 * components. The instance set in Awake is reached through sharedInstance.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Shake : MonoBehaviour
{
    public float shakeOnZ;
    public float shakeOnY;
    public float shakeOnX;
    public float shakingTime;
    public SmoothFollow3D smoothFollow3D;
    public FighterController fighterController;
    private ShakePhase shakePhase;
    private Vector3 originalPosition;
    private bool shakeEnabled;
    [NonSerialized]
    private static Shake instance;

    public Shake()
    {
        this.shakePhase = ShakePhase.neutral;
    }

    public virtual void Awake()
    {
        instance = this;
    }

    public static Shake sharedInstance()
    {
        return instance;
    }

    /// <summary>
    /// Must be run with StartCoroutine; calling this iterator method directly executes none of its
    /// body.
    /// </summary>
    public virtual IEnumerator shake()
    {
        this.originalPosition = transform.position;
        this.smoothFollow3D.enabled = false;
        this.fighterController.enabled = false;
        this.shakeEnabled = true;
        yield return new WaitForSeconds(this.shakingTime);
        // Restoring here cancels any offset left when time runs out mid-cycle, for example right
        // after a positive step.
        transform.position = this.originalPosition;
        this.shakeEnabled = false;
        this.fighterController.enabled = true;
        this.smoothFollow3D.enabled = true;
    }

    public virtual void Update()
    {
        if (!this.shakeEnabled)
        {
            return;
        }
        // The phase is not reset between shakes, so a new shake resumes wherever the previous
        // cycle stopped.
        if (this.shakePhase == ShakePhase.neutral)
        {
            transform.position = this.originalPosition;
            this.shakePhase = ShakePhase.positive;
            return;
        }
        if (this.shakePhase == ShakePhase.positive)
        {
            transform.position = transform.position + new Vector3(this.shakeOnX, this.shakeOnY, this.shakeOnZ);
            this.shakePhase = ShakePhase.negative;
            return;
        }
        if (this.shakePhase != ShakePhase.negative)
        {
            return;
        }
        transform.position = transform.position + new Vector3(-this.shakeOnX, -this.shakeOnY, -this.shakeOnZ);
        this.shakePhase = ShakePhase.neutral;
    }

    public virtual void Main()
    {
    }
}
