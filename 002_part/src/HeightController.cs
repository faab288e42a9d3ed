/*
 * Each frame after movement, casts a line straight down from this object for minimalHeight units
 * against layerMask. If something is hit closer than that, it sets the player's health to -1. When
 * the object is selected in the editor, the same line is drawn as a blue gizmo.
 */
using System;
using UnityEngine;

[Serializable]
public class HeightController : MonoBehaviour
{
    public float minimalHeight;
    public Camera currentCamera;
    public LayerMask layerMask; 
    private Vector3 targetPoint;

    public virtual void LateUpdate()
    {
        targetPoint = new Vector3(transform.position.x, transform.position.y-minimalHeight, transform.position.z);
        RaycastHit hit = new RaycastHit();
        if(Physics.Linecast(transform.position, targetPoint, out hit, layerMask)){
            if (hit.distance < minimalHeight){
                PlayerPlaneControl.sharedInstance().healthScript.health = -1;
            }
        }
    }


    public virtual void OnDrawGizmosSelected()
    {
        targetPoint = new Vector3(transform.position.x, transform.position.y-minimalHeight, transform.position.z);
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(transform.position, targetPoint);
    }

}
