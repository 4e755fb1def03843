// Stand-in for the Unity engine (4.x API): plain physics and an orthographic camera. Bodies fall
// under gravity; colliders are boxes of position ± size/2, and every collider is a trigger.
using System;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;

		public void WakeUp() {}

		// A force acts for one 0.02 s physics step on a body of mass 1.
		public void AddForce(Vector3 force) { velocity += force * 0.02f; }
	}

	public class Collider : Behaviour {}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Contains(Vector3 p, int axes) { return Near(transform.position, p, size, axes); }

		internal bool Overlaps(BoxCollider other) { return Near(transform.position, other.transform.position, size + other.size, 3); }

		static bool Near(Vector3 a, Vector3 b, Vector3 size, int axes) {
			return Math.Abs(a.x - b.x) * 2 < size.x && Math.Abs(a.y - b.y) * 2 < size.y && (axes < 3 || Math.Abs(a.z - b.z) * 2 < size.z);
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// The camera looks along +z: the nearest enabled collider under the ray's point is hit.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			BoxCollider c = Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled && b.Contains(ray.origin, 2))
				.OrderBy(b => b.transform.position.z - b.size.z / 2).FirstOrDefault();
			hit = new RaycastHit { transform = c ? c.transform : null };
			return c;
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main { get { GameObject o = GameObject.FindWithTag("MainCamera"); return o ? o.GetComponent<Camera>() : null; } }

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 o = transform.position;
			return new Ray { origin = new Vector3(o.x + (p.x / Screen.width * 2 - 1) * HalfWidth, o.y + (p.y / Screen.height * 2 - 1) * orthographicSize, o.z) };
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 o = transform.position;
			return new Vector3(((p.x - o.x) / HalfWidth + 1) / 2 * Screen.width, ((p.y - o.y) / orthographicSize + 1) / 2 * Screen.height);
		}
	}
}
