/*
 * Runs the game from a text script instead of a player. Run resets the engine, sends its log to
 * the given writer, registers the scenes, applies the option pairs, loads the chosen scene and
 * steps one frame, then hands each non-empty line to Command as words. Commands change Input and
 * step frames. Reading stops at end of input or once Application.quitRequested is set, and
 * preferences are saved after either.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// The start: does the engine's part. It lays out the scenes, loads the first, then runs typed
/// commands, one a line, at 60 frames a second, and prints what happens and what the screen shows.
public static class Program
{
	public static int Main(string[] args) => Run(args, Console.In, Console.Out);

	public static int Run(string[] args, TextReader input, TextWriter output)
	{
		// Reset comes first because it clears the scenes, platform and prefs that the next steps
		// set.
		Engine.Reset();
		Engine.Log = output.WriteLine;
		Scenes.Register();
		// The int 0 picks the first scene by build index; a --scene value stays a string and is
		// looked up by name.
		object scene = 0;
		// A trailing option with no value is skipped by the i + 1 bound.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") scene = args[i + 1];
			else if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1], true);
			else if (args[i] == "--prefs") PlayerPrefs.Load(args[i + 1]);
			else { output.WriteLine($"unknown option {args[i]}"); return 2; }
		}
		Engine.LoadScene(scene);
		// This frame runs Start on the newly woken behaviours before the first command.
		Frames(1);
		string line;
		while (!Application.quitRequested && (line = input.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			// Only parse errors (a bad number or key, a missing word) are reported and skipped;
			// any other exception ends the run.
			try { Command(w, output); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				output.WriteLine($"cannot read '{line}': {e.Message}");
			}
		}
		PlayerPrefs.Save();
		return 0;
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Step();
	}

	static void Command(string[] w, TextWriter output)
	{
		switch (w[0])
		{
			// Seconds become frames at 60 a second, so "wait 0.5" runs 30 frames.
			case "wait": Frames((int)Math.Round(Number(w[1]) * 60)); break;
			case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			case "hold": Input.SetKey(Enum.Parse<KeyCode>(w[1], true), true); break;
			case "release": Input.SetKey(Enum.Parse<KeyCode>(w[1], true), false); break;
			case "touch": Input.SetTouch(new Vector2(Number(w[1]), Number(w[2]))); break;
			case "untouch": Input.SetTouch(null); break;
			case "look": Look(output); break;
			case "click":
				// A press in one frame and the release in the next; on a touch screen it is a tap
				// too, as Unity also reports touches as the mouse.
				var at = new Vector2(Number(w[1]), Number(w[2]));
				Input.mousePosition = at;
				Input.SetMouseButton(0, true);
				if (Application.isMobilePlatform) Input.SetTouch(at);
				Frames(1);
				Input.SetMouseButton(0, false);
				if (Application.isMobilePlatform) Input.SetTouch(null);
				Frames(1);
				break;
			default: output.WriteLine($"unknown command {w[0]}: wait, click, mouse, hold, release, touch, untouch, look"); break;
		}
	}

	static void Look(TextWriter output)
	{
		output.WriteLine($"-- {Application.loadedLevelName}, {Time.time:0.00} s, time scale {Time.timeScale}");
		foreach (var d in GUI.drawn.Where(d => d.kind != "scrollview"))
			output.WriteLine($"  {d.kind} \"{d.text}\" at {d.rect}");
		var texts = Engine.Texts().ToList();
		if (texts.Count > 0) output.WriteLine("  texts: " + string.Join(" | ", texts));
		foreach (var cam in Scenes.touchCameras.Where(c => c && c.isActiveAndEnabled))
			foreach (var c in Engine.Colliders())
			{
				// A collider is listed when its centre projects in front of an active touch camera
				// and inside the screen, giving coordinates a click can use.
				Vector3 p = cam.WorldToScreenPoint(c.bounds.center);
				if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
					output.WriteLine($"  click {p.x:0} {p.y:0} hits {c.name}");
			}
	}
}
