// Stand-in for the Unity engine (UnityEngine), not Unity's code: the frame loop, the clock, input,
// the camera and 2D physics, with only the members that the scripts in src/ call. Engine is the
// host's side: the start and the tests load scenes and run frames through it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const int framesPerSecond = 64;
		public static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		public static int frameCount;

		/// <summary>Puts a root object into the scene: its active behaviours get Awake and OnEnable.</summary>
		public static void Load(GameObject root)
		{
			roots.Add(root);
			root.Refresh();
		}

		/// <summary>Destroys every object of the scene and sets the clock back.</summary>
		public static void Unload()
		{
			foreach (GameObject root in roots.ToList())
				Kill(root);
			doomed.Clear();
			Time.Reset();
			Physics2D.touching.Clear();
		}

		/// <summary>Every object of the scene, active or not, parents before children.</summary>
		public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Tree);

		static IEnumerable<GameObject> Tree(GameObject g) =>
			new[] { g }.Concat(g.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));

		/// <summary>Runs the frames of that many seconds of the host's clock.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)System.Math.Ceiling(seconds * framesPerSecond - 0.001); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.Advance(1.0 / framesPerSecond);
			Physics2D.Step();
			List<MonoBehaviour> all = All().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all.Where(b => b.gameObject.activeInHierarchy && !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in all.Where(b => b.gameObject.activeInHierarchy && b.started))
				b.Call("Update");
			foreach (MonoBehaviour b in all)
				b.Tick();
			Input.Clear();
			foreach (Object o in doomed.ToList())
				Kill(o);
			doomed.Clear();
		}

		static void Kill(Object o)
		{
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject g = (GameObject)o;
			g.transform.Detach();
			foreach (GameObject part in Tree(g))
			{
				part.destroyed = true;
				part.components.ForEach(x => x.destroyed = true);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		internal static double now, real;
		static float delta, realDelta;

		public static float time => (float)now;
		public static float deltaTime => delta;
		public static float unscaledDeltaTime => realDelta;
		public static float realtimeSinceStartup => (float)real;

		internal static void Advance(double seconds)
		{
			realDelta = (float)seconds;
			real += seconds;
			delta = (float)(seconds * timeScale);
			now += seconds * timeScale;
		}

		internal static void Reset()
		{
			timeScale = 1;
			now = real = 0;
		}
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>A key or a touch is down for the one frame that follows the host's call.</summary>
	public static class Input
	{
		static KeyCode? key;
		static bool touched;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode k) => key == k;
		public static bool GetMouseButtonDown(int button) => touched && button == 0;

		public static void PressKey(KeyCode k) => key = k;

		public static void Touch(float x, float y)
		{
			touched = true;
			mousePosition = new Vector3(x, y, 0);
		}

		internal static void Clear()
		{
			key = null;
			touched = false;
		}
	}

	/// <summary>Screen pixels to world units: the screen's centre is world (0,0), one pixel one unit.</summary>
	public class Camera : Component
	{
		public float nearClipPlane = 0.3f;
		public int pixelWidth = 960, pixelHeight = 640;

		public static Camera main => Engine.All().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - pixelWidth / 2f, p.y - pixelHeight / 2f, p.z);
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1));
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public class Collider2D : Component { }

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		internal static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

		static List<CircleCollider2D> Colliders() =>
			Engine.All().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<CircleCollider2D>()).Where(c => c != null).ToList();

		static bool Overlap(CircleCollider2D c, Vector3 point, float radius) => (c.transform.position - point).magnitude < c.radius + radius;

		/// <summary>The topmost collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
			new RaycastHit2D { transform = Colliders().LastOrDefault(c => Overlap(c, origin, 0))?.transform };

		/// <summary>Two colliders that begin to overlap each get OnTriggerEnter2D.</summary>
		internal static void Step()
		{
			List<CircleCollider2D> all = Colliders();
			var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			var entered = new List<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Overlap(all[i], all[j].transform.position, all[j].radius))
					{
						now.Add((all[i], all[j]));
						now.Add((all[j], all[i]));
						if (!touching.Contains((all[i], all[j])))
							entered.Add((all[i], all[j]));
					}
			touching = now;
			foreach (var (a, b) in entered)
			{
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
		}
	}
}
