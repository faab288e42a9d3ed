using System;
using UnityEngine;

[Serializable]
public class CameraScript : MonoBehaviour
{
    private Vector3 orignalPosition;
    private float speed;
    private GameObject guiContainer;

    public CameraScript()
    {
        this.speed = 0.01f;
    }

    public virtual void Start()
    {
        this.orignalPosition = new Vector3(0f, 1.668984f, -12.3f);
        if (this.guiContainer == null)
        {
            this.guiContainer = GameObject.FindGameObjectWithTag("GUI");
        }
    }

    public virtual void animateCamera()
    {
        // Creeps forward 0.01 units per frame only while at or behind z -12.3, so it stops on the
        // first frame past it.
        if (transform.position.z <= -12.3f)
        {
            float num = transform.position.z + this.speed;
            Vector3 vector = transform.position;
            float num2;
            vector.z = num2 = num;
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
        // Resets time scale to 1 so the loaded scene does not run paused or slowed.
        Time.timeScale = 1;
    }

    public virtual void Main()
    {
    }
}
