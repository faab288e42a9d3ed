using System.Collections.Generic;
using UnityEngine;

/// Test helper: a fresh engine whose printed lines are kept, and typed input.
public static class Frames
{
	public static List<string> Fresh()
	{
		var log = new List<string>();
		Engine.Reset();
		Engine.Log = log.Add;
		Random.InitState(7);
		return log;
	}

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
}
