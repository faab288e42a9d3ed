/*
 * Moves the camera forward along z by a fixed step each frame until it passes z = -12.3. Holding
 * Escape loads scene 0 and sets the time scale back to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraScript : MonoBehaviour
{
    private Vector3 originalPosition;
    private float speed;
    private GameObject guiContainer;

    public CameraScript()
    {
        this.speed = 0.01f;
    }

    public virtual void Start()
    {
        this.originalPosition = new Vector3(0f, 1.668984f, -12.3f);
        if (this.guiContainer == null)
        {
            this.guiContainer = GameObject.FindGameObjectWithTag("GUI");
        }
    }

    public virtual void animateCamera()
    {
        // The step applies only while z is at or below -12.3. Starting from -12.5 at 0.01 per
        // step, the camera moves for about 21 frames and then stops.
        if (transform.position.z <= -12.3f)
        {
            Vector3 vector = transform.position;
            vector.z += this.speed;
            transform.position = vector;
        }
    }

    public virtual void Update()
    {
        this.animateCamera();
        if (!Input.GetKey(KeyCode.Escape))
        {
            return;
        }
        Application.LoadLevel(0);
        // Without this reset, a paused or slowed time scale would carry into the loaded scene.
        Time.timeScale = 1;
    }

    public virtual void Main()
    {
    }
}
