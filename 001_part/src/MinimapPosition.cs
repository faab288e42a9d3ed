/*
 * Places this object's x at the left edge of the orthographic view, measured from the pivot: for
 * example, size 5 and aspect 1.5 give width 15, so x is the pivot x minus 7.5.
 */
using UnityEngine;

public class MinimapPosition : MonoBehaviour {

	public Camera currentCamera;
	public Transform minimapPivot;

	// Use this for initialization
	void Start () {

		float height = currentCamera.orthographicSize * 2;
		float width = height * currentCamera.aspect;
		
		float posMini = minimapPivot.localPosition.x-width/2;

		transform.localPosition = new Vector3(posMini,transform.localPosition.y,transform.localPosition.z);

	}
}
