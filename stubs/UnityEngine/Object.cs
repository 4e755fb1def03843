// Stand-in for the Unity engine (4.x API): objects, components, scripts and coroutines, only as far
// as the game's scripts and the host use them. Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which applies it to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = Clone((GameObject)original, null);
			clone.transform.position = position;
			return clone;
		}

		// Deep copy of a prefab: children, and components with their own field values.
		static GameObject Clone(GameObject original, Transform parent) {
			GameObject clone = new GameObject(original.name) { tag = original.tag };
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				clone.Attach((Component)c.MemberwiseClone());
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, clone.transform);
			return clone;
		}

		/// <summary>
		/// The object tests false at once here, while Unity destroys at the end of the frame. A
		/// destroyed component also stays in its object's list.
		/// </summary>
		public static void Destroy(Object o) {
			o.destroyed = true;
			if (o is GameObject g) {
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children) Destroy(child.gameObject);
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.objects.Where(o => o).SelectMany(o => o.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) b.Call("Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name) { return Engine.objects.Find(o => o && o.name == name); }

		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o && o.tag == tag); }

		// Every script on the object gets the message, private methods too; none logs an error.
		public void SendMessage(string message) {
			if (components.OfType<MonoBehaviour>().ToList().Count(b => b.Call(message) != MonoBehaviour.None) == 0)
				Debug.LogError("SendMessage " + message + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			// Position adds only the parent's position, ignoring parent rotation and scale, unlike
			// Unity's Transform.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		// A new parent keeps the world position.
		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name) { return children.Find(t => t.gameObject.name == name); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal static readonly object None = new object();
		internal bool started;

		public void Invoke(string method, float time) { Engine.invokes.Add((this, method, Time.time + time)); }

		// Runs to the first yield at once; Engine.Step resumes it each frame.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine };
			Engine.routines.Add((this, c));
			c.Resume();
			return c;
		}

		// Calls a script method by name; an exception is logged, as the engine does, and play goes on.
		internal object Call(string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return None;
			try {
				return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal bool done;
		object wait;
		float until;

		internal void Resume() {
			if (wait is Coroutine c && !c.done || Time.time < until) return;
			done = !routine.MoveNext();
			wait = done ? null : routine.Current;
			if (wait is WaitForSeconds w) until = Time.time + w.seconds;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
