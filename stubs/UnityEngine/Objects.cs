// Stand-in for the Unity engine (UnityEngine), not Unity's code: objects, components, transforms
// and behaviours, with only the members that the scripts in src/ call, so that they run outside
// Unity. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.name = original.name + "(Clone)";
			Engine.Load(copy);
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.doomed.Add(obj);
		}

		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		internal bool wasActive;

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
		}

		public bool activeInHierarchy => activeSelf && !destroyed
			&& (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Engine.roots.Contains(this));

		public void SetActive(bool value)
		{
			activeSelf = value;
			Refresh();
		}

		/// <summary>Sends Awake and OnEnable, or OnDisable, where the active state has changed.</summary>
		internal void Refresh()
		{
			if (activeInHierarchy == wasActive)
				return;
			wasActive = !wasActive;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Activate(wasActive);
			foreach (Transform child in transform)
				child.gameObject.Refresh();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (wasActive && c is MonoBehaviour b)
				b.Activate(true);
			return c;
		}

		/// <summary>Calls the method on every behaviour of the object, with the argument where it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no behaviour has is ignored here, while Unity by default logs an
			// error for it.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}

		/// <summary>The active object of that name.</summary>
		public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		internal GameObject Copy()
		{
			GameObject g = (GameObject)MemberwiseClone();
			g.wasActive = false;
			g.components = components.Select(c => c.Copy(g)).ToList();
			g.transform = (Transform)g.components[0];
			foreach (Transform child in transform)
				child.gameObject.Copy().transform.SetParent(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Copy(GameObject owner)
		{
			// Every field is copied as it stands, so a reference to a part of the original still
			// points at the original. Unity's Instantiate copies serialized fields only and points
			// such references at the clone.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent => parentTransform;
		public Transform GetChild(int index) => children[index];

		public Vector3 position
		{
			// Adds only the parent's position, so a parent's scale and rotation don't move the
			// child, unlike Unity, which applies both.
			get => parent != null ? parent.position + localPosition : localPosition;
			set => localPosition = parent != null ? value - parent.position : value;
		}

		public void SetParent(Transform newParent)
		{
			Detach();
			parentTransform = newParent;
			newParent.children.Add(this);
			gameObject.Refresh();
		}

		internal void Detach()
		{
			if (parent != null)
				parent.children.Remove(this);
			else
				Engine.roots.Remove(gameObject);
		}

		public void SetAsLastSibling()
		{
			parent.children.Remove(this);
			parent.children.Add(this);
		}

		/// <summary>The child of that name, or of that path ("a/b"), active or not.</summary>
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		internal override Component Copy(GameObject owner)
		{
			Transform t = (Transform)base.Copy(owner);
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	/// <summary>Positions are from the parent's centre; the size is sizeDelta.</summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
		public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		bool awoken;
		internal bool started;
		List<(double at, string method)> invokes = new List<(double, string)>();
		List<(double at, int frame, IEnumerator routine)> routines = new List<(double, int, IEnumerator)>();

		public void Invoke(string methodName, float time) => invokes.Add((Time.now + time, methodName));

		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

		public Coroutine StartCoroutine(string methodName)
		{
			Step((IEnumerator)Call(methodName));
			return new Coroutine();
		}

		void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Engine.frameCount, routine));
		}

		/// <summary>Runs the invokes and the coroutines that are due.</summary>
		internal void Tick()
		{
			foreach (var i in invokes.Where(i => i.at <= Time.now).ToList())
				if (invokes.Remove(i))
					Call(i.method);
			foreach (var r in routines.Where(r => r.at <= Time.now && r.frame < Engine.frameCount).ToList())
			{
				routines.Remove(r);
				Step(r.routine);
			}
		}

		internal void Activate(bool on)
		{
			if (!on)
			{
				routines.Clear();
				Call("OnDisable");
				return;
			}
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		/// <summary>Calls a method of any access by name, with the argument where it takes one.</summary>
		internal object Call(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null || destroyed)
				return null;
			try
			{
				return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.LogError(e.InnerException.ToString());
				return null;
			}
		}

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.Copy(owner);
			b.awoken = b.started = false;
			b.invokes = new List<(double, string)>();
			b.routines = new List<(double, int, IEnumerator)>();
			return b;
		}
	}
}
