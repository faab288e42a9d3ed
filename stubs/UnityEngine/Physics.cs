// Stand-in for the Unity engine's physics and cameras (UnityEngine): box colliders from bounds,
// raycasts and linecasts with layer masks, collision and trigger messages after each frame's
// movement, Rigidbody velocity, and camera rays and matrices.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	/// A box of the given size around center, in the object's local space.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds
		{
			get
			{
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 lo = Vector3.one * float.MaxValue, hi = Vector3.one * float.MinValue;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = m.MultiplyPoint(center + Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
					lo = new Vector3(Math.Min(lo.x, c.x), Math.Min(lo.y, c.y), Math.Min(lo.z, c.z));
					hi = new Vector3(Math.Max(hi.x, c.x), Math.Max(hi.y, c.y), Math.Max(hi.z, c.z));
				}
				return new Bounds((lo + hi) / 2, hi - lo);
			}
		}

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r && r) return r;
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// No mass is used and the change applies at once, unlike Unity's default ForceMode.Force,
		/// which divides by mass and acts in the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() => touching.Clear();

		static List<Collider> Colliders() => Engine.Active<Collider>().Where(c => c.enabled).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);

		/// The nearest box that the ray enters within maxDistance; a box around the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 dir = direction.normalized;
			foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				Bounds b = c.bounds;
				float t = b.IntersectRay(origin, dir);
				if (t > 0 && t <= maxDistance && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
			Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);

		/// Moves the rigidbodies, then sends OnCollisionEnter or OnTriggerEnter to both sides of each
		/// pair that starts to overlap (one side with a Rigidbody), and OnTriggerExit when a trigger
		/// pair stops.
		internal static void Step()
		{
			// Bodies move straight along their velocity, with no gravity and no push-back on
			// contact. Unity's solver, by contrast, applies gravity by default and keeps solid
			// colliders apart.
			foreach (var r in Engine.Active<Rigidbody>()) r.transform.position += r.velocity * Time.deltaTime;
			var colliders = Colliders();
			var boxes = colliders.Select(c => c.bounds).ToList();
			var bodies = colliders.Select(c => c.attachedRigidbody).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (bodies[i] == null && bodies[j] == null || bodies[i] == bodies[j] || !boxes[i].Intersects(boxes[j])) continue;
					Collider a = colliders[i], b = colliders[j];
					now.Add((a, b));
					if (touching.Contains((a, b)) || !a || !b || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.Send(a.gameObject, "OnTriggerEnter", new object[] { b });
						Engine.Send(b.gameObject, "OnTriggerEnter", new object[] { a });
					}
					else
					{
						Vector3 point = (Max(boxes[i].min, boxes[j].min) + Min(boxes[i].max, boxes[j].max)) / 2;
						Engine.Send(a.gameObject, "OnCollisionEnter", new object[] { Contact(b, point, boxes[i].center - boxes[j].center) });
						Engine.Send(b.gameObject, "OnCollisionEnter", new object[] { Contact(a, point, boxes[j].center - boxes[i].center) });
					}
				}
			// Only trigger pairs get an exit message here; Unity also sends OnCollisionExit and
			// the Stay messages, which this stub never sends.
			foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
				if ((a.isTrigger || b.isTrigger) && a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
				{
					Engine.Send(a.gameObject, "OnTriggerExit", new object[] { b });
					Engine.Send(b.gameObject, "OnTriggerExit", new object[] { a });
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
		static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));

		static Collision Contact(Collider other, Vector3 point, Vector3 normal) =>
			new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal.normalized } } };
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5;
		public bool orthographic;
		bool customProjection;
		Matrix4x4 projection;

		public static Camera[] allCameras => Engine.Active<Camera>().Where(c => c.enabled).ToArray();
		/// <summary>
		/// Aspect is always taken from Screen here and cannot be set, unlike Unity's settable
		/// Camera.aspect.
		/// </summary>
		public float aspect => (float)Screen.width / Screen.height;

		public Matrix4x4 projectionMatrix
		{
			get => customProjection ? projection : orthographic
				? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane)
				: Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			set { projection = value; customProjection = true; }
		}

		/// World to camera space, where the camera looks down -z as in OpenGL.
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				var flip = Matrix4x4.identity;
				flip[2, 2] = -1;
				return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = position.x / Screen.width * 2 - 1, y = position.y / Screen.height * 2 - 1;
			Quaternion r = transform.rotation;
			if (orthographic)
				return new Ray(transform.position + r * new Vector3(x * orthographicSize * aspect, y * orthographicSize, nearClipPlane), r * Vector3.forward);
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3(x * h * aspect, y * h, 1);
			return new Ray(transform.position + r * (local * nearClipPlane), r * local);
		}

		/// Pixel x and y of a world point, and its depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = worldToCameraMatrix.MultiplyPoint(position);
			Vector3 p = projectionMatrix.MultiplyPoint(v);
			return new Vector3((p.x + 1) / 2 * Screen.width, (p.y + 1) / 2 * Screen.height, -v.z);
		}
	}
}
