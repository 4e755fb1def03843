// Stand-in for the Unity engine's player loop: the host hands in a scene builder, loads a scene and
// advances frames; the scripts run as the engine would run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		public static Action<string> Build;
		public static string Scene;
		public static bool Quit;
		internal static string next;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, Coroutine c)> routines = new List<(MonoBehaviour, Coroutine)>();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Objects made after this are the scene's; the scene before is destroyed.
		public static void Load(string name) {
			objects.ForEach(Object.Destroy);
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
			Scene = name;
			next = null;
			Build(name);
		}

		// Keeps a host-made object and its children out of the scene until Instantiate clones it.
		public static GameObject Prefab(GameObject o) {
			objects.Remove(o);
			foreach (Transform child in o.transform.children) Prefab(child.gameObject);
			return o;
		}

		public static void Step(float dt) {
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			var waiting = routines.ToList();
			var scripts = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in scripts.Where(b => b && b.enabled && !b.started)) {
				b.started = true;
				if (b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
			}
			foreach (MonoBehaviour b in scripts.Where(b => b && b.enabled && b.started)) b.Call("Update");
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(i);
				if (i.owner) i.owner.Call(i.method);
			}
			foreach (var r in waiting.Where(r => r.owner)) r.c.Resume();
			routines.RemoveAll(r => r.c.done || !r.owner);
			Simulate();
			Input.mouseDown = false;
			Input.key = KeyCode.None;
			Input.touchCount = 0;
			objects.RemoveAll(o => !o);
			if (next != null) Load(next);
		}

		// Gravity, then OnTriggerEnter to both sides of each pair of colliders that begin to overlap
		// where at least one of the two objects has a Rigidbody.
		static void Simulate() {
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>()) {
				if (r.isKinematic) {
					r.velocity = new Vector3();
				} else {
					r.velocity += Vector3.down * 9.81f * Time.deltaTime;
					r.transform.position += r.velocity * Time.deltaTime;
				}
			}
			var now = new HashSet<(Collider, Collider)>();
			var colliders = Object.FindObjectsOfType<BoxCollider>();
			foreach (BoxCollider a in colliders.Where(a => a.gameObject.rigidbody)) {
				foreach (BoxCollider b in colliders) {
					if (a.gameObject != b.gameObject && a && b && a.enabled && b.enabled && a.Overlaps(b) && now.Add((a, b)) && now.Add((b, a)) && !touching.Contains((a, b))) {
						Send(a, b);
						Send(b, a);
					}
				}
			}
			touching = now;
		}

		static void Send(Collider to, Collider other) {
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Call("OnTriggerEnter", other);
		}
	}
}
