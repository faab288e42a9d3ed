/*
 * Unity component with an empty Awake, doing nothing when attached.
 */
using UnityEngine;

public class CameFromSplash : MonoBehaviour
{
	void Awake ()
	{
	}
}
