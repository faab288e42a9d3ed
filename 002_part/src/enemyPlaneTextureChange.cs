/*
 * Gives the renderer's material one randomly chosen texture when the object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyPlaneTextureChange : MonoBehaviour
{
    public Texture[] texture;

    public virtual void Start()
    {
        // Integer Random.Range excludes its upper bound, so the index falls in 0 to Length minus
        // one.
        GetComponent<Renderer>().material.mainTexture = texture[Mathf.RoundToInt(UnityEngine.Random.Range(0, texture.Length))];
        // Only this component is removed once the texture is set.
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
