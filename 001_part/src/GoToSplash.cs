/*
 * Unity component with an empty Awake, doing nothing when attached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToSplash : MonoBehaviour
{
	void Awake ()
	{
	}
}
