// Stand-in for the Unity engine's player loop (UnityEngine): scenes built in code by a host, the
// frame (Awake, Main, Start, Update, LateUpdate, OnPreCull, OnGUI), Invoke and coroutines on
// scaled time, SendMessage, Instantiate and Destroy. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float time, repeat; }

		/// The live objects of the scene: Destroy and a scene load take them out.
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string, int, Type), (MethodInfo method, bool takesArgs)> methods = new Dictionary<(Type, string, int, Type), (MethodInfo, bool)>();
		static object pendingLoad;
		static bool loading;

		/// Where the stand-ins print what happens (a scene loaded, an ad shown, Quit, errors).
		public static Action<string> Log = Console.WriteLine;
		public const float FrameTime = 1f / 60f;
		public static int frameCount { get; private set; }

		/// Forgets every object, scene, timer and setting: a fresh start for a host or a test.
		public static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear(); scenes.Clear(); methods.Clear();
			pendingLoad = null; frameCount = 0;
			Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); GUI.Reset(); Physics.Reset();
			Application.Reset(); AudioListener.pause = false; Screen.width = 960; Screen.height = 640;
		}

		/// Adds a scene to the build order; build lays out its objects with new GameObject(name).
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		/// Turns a laid-out object tree into a prefab: kept out of the scene, only instantiated.
		public static GameObject Prefab(GameObject root)
		{
			foreach (var g in Tree(root)) { objects.Remove(g); g.prefab = true; }
			return root;
		}

		internal static void RequestLoad(object scene) => pendingLoad = scene;

		/// Loads a scene now: every object not kept with DontDestroyOnLoad goes, the scene is laid
		/// out, then its active objects are woken (Awake, then Main).
		public static void LoadScene(object scene)
		{
			int index = scene is int i ? i : scenes.FindIndex(s => s.name == (string)scene);
			if (index < 0 || index >= scenes.Count)
			{
				Log($"Scene '{scene}' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var g in objects.Where(g => !g.transform.root.gameObject.keepOnLoad).ToList()) Remove(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Log($"[scene] loaded {scenes[index].name}");
			int first = objects.Count;
			loading = true;
			try { scenes[index].build(); }
			finally { loading = false; }
			foreach (var g in objects.Skip(first).ToList()) AwakenTree(g);
		}

		/// Runs one frame of FrameTime seconds of unscaled time.
		public static void Step()
		{
			frameCount++;
			Input.BeginFrame();
			Time.Advance(FrameTime);
			RunStarts();
			ForEachBehaviour("Update");
			RunTimers();
			Physics.Step();
			ForEachBehaviour("LateUpdate");
			foreach (var cam in Camera.allCameras) Send(cam.gameObject, "OnPreCull", new object[0]);
			GUI.Pass(() => ForEachBehaviour("OnGUI"));
			foreach (var (obj, _) in doomed.Where(d => d.time <= Time.time).ToList())
			{
				doomed.RemoveAll(d => d.obj == obj);
				if (obj is GameObject g) Remove(g);
				else if (obj is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			if (pendingLoad != null)
			{
				object scene = pendingLoad;
				pendingLoad = null;
				LoadScene(scene);
			}
		}

		/// The texts of the active text components: what the screen shows beside the GUI pass.
		public static IEnumerable<string> Texts() => Active<Component>()
			.Select(c => c is UI.Text t && t.enabled ? t.text : c is TextMesh m ? m.text : c is GUIText g && g.enabled ? g.text : null)
			.Where(s => !string.IsNullOrEmpty(s));

		/// The active solid colliders: what a click's ray can hit.
		public static IEnumerable<Collider> Colliders() => Active<Collider>().Where(c => c.enabled && !c.isTrigger);

		internal static IEnumerable<GameObject> Tree(GameObject root) =>
			new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

		internal static IEnumerable<T> Active<T>() where T : Component =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		static void ForEachBehaviour(string message)
		{
			foreach (var m in Active<MonoBehaviour>())
				if (m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, message, new object[0]);
		}

		static void RunStarts()
		{
			foreach (var m in Active<MonoBehaviour>())
				if (m.awoken && !m.started && m.enabled) { m.started = true; Call(m, "Start", new object[0]); }
		}

		internal static void Awaken(MonoBehaviour m)
		{
			if (loading || m.awoken || m.gameObject.prefab || !m.gameObject.activeInHierarchy) return;
			m.awoken = true;
			Call(m, "Awake", new object[0]);
			Call(m, "Main", new object[0]);
		}

		internal static void AwakenTree(GameObject g)
		{
			foreach (var m in Tree(g).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) Awaken(m);
		}

		static void RunTimers()
		{
			foreach (var inv in invokes.ToList())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.target.destroyed) { invokes.Remove(inv); continue; }
				while (inv.time <= Time.time && invokes.Contains(inv))
				{
					if (inv.repeat < 0) invokes.Remove(inv);
					else inv.time += Math.Max(inv.repeat, FrameTime);
					Call(inv.target, inv.method, new object[0]);
					if (inv.target.destroyed) break;
				}
			}
			foreach (var c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.frame != frameCount && c.resumeAt <= Time.time) Resume(c);
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat) =>
			invokes.Add(new Invocation { target = target, method = method, time = Time.time + time, repeat = repeat });

		internal static void Resume(Coroutine c)
		{
			c.frame = frameCount;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			if (obj is GameObject g && g.prefab) return;
			doomed.Add((obj, Time.time + t));
		}

		static void Remove(GameObject g)
		{
			foreach (var o in Tree(g).ToList())
			{
				o.destroyed = true;
				foreach (var c in o.components) c.destroyed = true;
				objects.Remove(o);
			}
			g.transform.parent?.children.Remove(g.transform);
		}

		/// Sends a message to every MonoBehaviour of g: public or private instance methods, the
		/// overload that fits the arguments. Returns whether any received it.
		internal static bool Send(GameObject g, string name, object[] args)
		{
			bool received = false;
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
				if (!m.destroyed && Call(m, name, args)) received = true;
			return received;
		}

		internal static bool Call(MonoBehaviour target, string name, object[] args)
		{
			Type type = target.GetType();
			var key = (type, name, args.Length, args.Length > 0 ? args[0]?.GetType() : null);
			if (!methods.TryGetValue(key, out var found))
			{
				MethodInfo mi = FindMethod(type, name, args);
				methods[key] = found = (mi, mi != null && mi.GetParameters().Length > 0);
			}
			if (found.method == null) return false;
			try { found.method.Invoke(target, found.takesArgs ? args : null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static MethodInfo FindMethod(Type type, string name, object[] args)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			MethodInfo none = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(all).Where(mi => mi.Name == name))
				{
					var ps = mi.GetParameters();
					if (ps.Length == args.Length && ps.Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a)).All(ok => ok))
						return mi;
					if (ps.Length == 0 && none == null) none = mi;
				}
			return none;
		}

		static void Report(Exception e) => Log($"[error] {e.GetType().Name}: {e.Message}");

		/// Instantiate: copies the whole tree with its serialized fields, and points references
		/// inside the tree at the copies.
		internal static T Clone<T>(T original) where T : Object
		{
			GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(root, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			AwakenTree(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(parent == null ? g.name + "(Clone)" : g.name) { tag = g.tag, layer = g.layer };
			copy.SetActiveQuiet(g.activeSelf);
			map[g] = copy;
			map[g.transform] = copy.transform;
			if (parent != null) copy.transform.SetParent(parent, false);
			copy.transform.localPosition = parent == null ? g.transform.position : g.transform.localPosition;
			copy.transform.localRotation = parent == null ? g.transform.rotation : g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			foreach (var c in g.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				var cc = (Component)Activator.CreateInstance(c.GetType());
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in g.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is MonoBehaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Engine).Assembly)) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						v = copy;
					}
					f.SetValue(to, v);
				}
		}
	}
}
