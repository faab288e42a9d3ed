// Stand-in for the Unity engine's runtime services (UnityEngine): Time, Screen, Application,
// PlayerPrefs, Input set by the host, Random, IMGUI that records what is drawn, and the plain
// components (renderers, audio, lights, text) that the scripts set and read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;
		internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; }
		internal static void Reset() { time = deltaTime = 0; timeScale = 1; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		/// <summary>
		/// Here the size is a fixed value that code can assign, unlike Unity, where Screen.width
		/// and height are read-only and report the real display.
		/// </summary>
		public static int width = 960, height = 640;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform
	{
		WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer, WP8Player, BlackBerryPlayer, TizenPlayer,
		BB10Player = BlackBerryPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// Set by Quit; the host stops when it sees it.
		public static bool quitRequested { get; private set; }

		public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer ||
			platform == RuntimePlatform.WP8Player || platform == RuntimePlatform.BlackBerryPlayer || platform == RuntimePlatform.TizenPlayer;

		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void LoadLevel(string name) => Engine.RequestLoad(name);

		public static void Quit()
		{
			quitRequested = true;
			Engine.Log("[app] Quit");
		}

		internal static void Reset() { quitRequested = false; loadedLevelName = null; loadedLevel = 0; platform = RuntimePlatform.LinuxPlayer; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;

		/// The host keeps the values in a plain file of key=value lines.
		public static void Load(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var parts = line.Split('=');
				if (parts.Length == 2 && int.TryParse(parts[1], out int v)) values[parts[0]] = v;
			}
		}

		public static void Save()
		{
			// Nothing is written until Load has supplied a path, unlike Unity's PlayerPrefs.Save,
			// which always writes to its own store.
			if (file != null) File.WriteAllLines(file, values.Select(p => $"{p.Key}={p.Value}"));
		}

		internal static void Reset() { values.Clear(); file = null; }
	}

	public enum KeyCode { None, Space, Escape, A, D, W, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// Input as the host sets it; presses and releases are seen in the next frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly bool[] mouse = new bool[3], mouseBefore = new bool[3], mouseDown = new bool[3];
		static bool touchHeld, touchBefore;
		static Vector2 touchAt, touchLast;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount => touches.Length;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetMouseButton(int button) => mouse[button];
		public static bool GetMouseButtonDown(int button) => mouseDown[button];

		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetMouseButton(int button, bool down) => mouse[button] = down;

		/// A held touch at a screen point, or none.
		public static void SetTouch(Vector2? at)
		{
			touchHeld = at.HasValue;
			if (at.HasValue) touchAt = at.Value;
		}

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++) { mouseDown[i] = mouse[i] && !mouseBefore[i]; mouseBefore[i] = mouse[i]; }
			touches = !touchHeld && !touchBefore ? new Touch[0] : new[] { new Touch {
				position = touchAt,
				phase = !touchHeld ? TouchPhase.Ended : !touchBefore ? TouchPhase.Began : touchAt.x != touchLast.x || touchAt.y != touchLast.y ? TouchPhase.Moved : TouchPhase.Stationary } };
			touchBefore = touchHeld;
			touchLast = touchAt;
		}

		internal static void Reset()
		{
			held.Clear();
			Array.Clear(mouse); Array.Clear(mouseBefore); Array.Clear(mouseDown);
			touchHeld = touchBefore = false;
			touches = new Touch[0];
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
		/// <summary>
		/// max is never returned here, because NextDouble stays below 1, while Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;

		/// As in Unity, reading it gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = false; }
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets the flag, so isPlaying stays true until Pause; in Unity it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public enum LightShadows { None, Hard }

	public class Light : Behaviour
	{
		public LightShadows shadows = LightShadows.Hard;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class GUISkin : Object { }

	public enum ScaleMode { StretchToFill }

	/// Immediate-mode GUI: each OnGUI pass is recorded; a button answers a press inside its rect
	/// (GUI y counts from the top, Input.mousePosition from the bottom).
	public static class GUI
	{
		public struct Draw { public string kind, text; public Rect rect; }
		static List<Draw> frame = new List<Draw>();
		static readonly Stack<(Vector2 offset, Rect clip)> scrolls = new Stack<(Vector2, Rect)>();
		public static GUISkin skin;
		/// What the last OnGUI pass drew.
		public static IReadOnlyList<Draw> drawn { get; private set; } = new List<Draw>();

		internal static void Pass(Action onGui) { frame = new List<Draw>(); scrolls.Clear(); onGui(); drawn = frame; }
		internal static void Reset() { frame = new List<Draw>(); drawn = frame; scrolls.Clear(); skin = null; }

		static Rect Place(string kind, Rect r, string text)
		{
			if (scrolls.Count > 0) { r.x += scrolls.Peek().offset.x; r.y += scrolls.Peek().offset.y; }
			frame.Add(new Draw { kind = kind, rect = r, text = text });
			return r;
		}

		public static bool Button(Rect position, string text)
		{
			Rect r = Place("button", position, text);
			var at = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			// Returns true on the frame of the press, unlike Unity, whose GUI.Button returns true
			// when the mouse is released over it.
			return Input.GetMouseButtonDown(0) && r.Contains(at) && (scrolls.Count == 0 || scrolls.Peek().clip.Contains(at));
		}

		public static void Label(Rect position, string text) => Place("label", position, text);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => DrawTexture(position, image, scaleMode, alphaBlend, 0);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => Place("texture", position, image?.name);

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Place("scrollview", position, null);
			scrolls.Push((new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y), position));
			// The position comes back unchanged, with no scrollbar or dragging, unlike Unity,
			// which returns the position the user scrolled to.
			return scrollPosition;
		}

		public static void EndScrollView() { if (scrolls.Count > 0) scrolls.Pop(); }
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Draws nothing, whereas Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
