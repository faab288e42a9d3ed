using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// Test helper: a fresh engine whose printed lines are kept, Play's scenes, and typed input.
public static class Frames
{
	public static List<string> Fresh()
	{
		var log = new List<string>();
		Engine.Reset();
		Engine.Log = log.Add;
		Random.InitState(7);
		// The game's statics, as a new process has them.
		PlayerPlaneControl.seekerLaunchTime = -1;
		CustomJoystick.position = Vector2.zero;
		EnemyPlaneAI.enemiesInRange.Clear();
		return log;
	}

	/// A fresh engine in one of Play's scenes, after its first frame.
	public static List<string> Scene(string name)
	{
		var log = Fresh();
		Scenes.Register();
		Engine.LoadScene(name);
		Engine.Step();
		return log;
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++) Engine.Step();
	}

	/// A press in one frame and its release in the next, at a screen point counted from the bottom.
	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
		Engine.Step();
	}

	/// A click on the middle of a rect that OnGUI drew (GUI counts y from the top).
	public static void Click(Rect r) => Click(r.x + r.width / 2, Screen.height - r.y - r.height / 2);

	public static Rect Drawn(string text) => GUI.drawn.Single(d => d.text == text).rect;

	/// A click on an object through the camera that the scene's clicks go through.
	public static void Tap(string name, Camera camera = null)
	{
		Vector3 p = (camera ?? Scenes.touchCameras[0]).WorldToScreenPoint(Get<Collider>(name).bounds.center);
		Click(p.x, p.y);
	}

	public static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
}
