/*
 * Moves the object along its forward axis at a constant speed each frame and pulls its height back
 * down whenever it rises above maximumY.
 */
using UnityEngine;

[System.Serializable]
public class FighterController : MonoBehaviour
{
    public float speed;
    public float maximumY;

    public virtual void Start()
    {
        GetComponent<AudioSource>().pitch = 0.6f;
    }

    public virtual void Update()
    {
        transform.position = transform.position + transform.forward * speed * Time.deltaTime;
        if (transform.position.y > maximumY)
        {
            Vector3 pos = transform.position;
            pos.y = maximumY;
            transform.position = pos;
        }
    }
}
