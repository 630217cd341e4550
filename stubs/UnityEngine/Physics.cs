/*
 * Stand-in for the game engine: plain physics (no rotation, no friction), colliders as world boxes,
 * collision and trigger events with a plain bounce, bodies put back on what they sink into,
 * raycasts, and the orthographic camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public bool isKinematic, useGravity = true;

		// A force acts over one fixed step.
		public void AddForce(Vector3 force) {
			if(!isKinematic) velocity += force * (Time.deltaTime / mass);
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddTorque(float x, float y, float z) {
			// Torque is divided by mass in this stub, while Unity divides angular acceleration by
			// the inertia tensor.
			if(!isKinematic) angularVelocity += new Vector3(x, y, z) * (Time.deltaTime / mass);
		}
	}

	public class ConstantForce : Behaviour {
		public Vector3 force;
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;

		public Rigidbody attachedRigidbody {
			get {
				for(Transform t = transform; t != null; t = t.parent) {
					if(t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				}
				return null;
			}
		}

		internal virtual Bounds Box() { return Box(Vector3.zero, Vector3.one); }

		internal Bounds Box(Vector3 center, Vector3 size) {
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			return new Bounds(transform.position + Vector3.Scale(center, transform.lossyScale), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one, center;
		internal override Bounds Box() { return Box(center, size); }
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public Vector3 center;
		/// <summary>
		/// A sphere collides as the cube around it, with side 2r taken from the largest scale axis,
		/// unlike Unity, which uses the round shape.
		/// </summary>
		internal override Bounds Box() {
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			return new Bounds(transform.position + Vector3.Scale(center, s), new Vector3(2 * r, 2 * r, 2 * r));
		}
	}

	/// <summary>
	/// Capsule and mesh colliders fall back to the base Box, the object's unit cube scaled by
	/// lossyScale, whereas Unity collides with the real capsule or mesh shape.
	/// </summary>
	public class CapsuleCollider : Collider { }

	public class MeshCollider : Collider { }

	public struct ContactPoint {
		public Collider otherCollider;
	}

	// Seen from the receiving side: the other collider.
	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform {
			get { return collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform; }
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreCollision(Collider collider1, Collider collider2) {
			ignored.Add(Tuple.Create(collider1, collider2));
			ignored.Add(Tuple.Create(collider2, collider1));
		}

		internal static void Clear() {
			ignored.Clear();
			touching.Clear();
		}

		static List<Collider> Colliders() {
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float best = distance;
			foreach(Collider c in Colliders()) {
				Bounds b = c.Box();
				// near starts at 0, so a ray whose origin lies inside a box hits it at distance 0.
				// Unity's Raycast does not report colliders that contain the ray's origin.
				float near = 0, far = best;
				for(int i = 0; i < 3 && near <= far; i++) {
					float o = ray.origin[i], d = ray.direction[i];
					if(Math.Abs(d) < 1e-6f) {
						if(o < b.min[i] || o > b.max[i]) far = -1;
						continue;
					}
					float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if(near > far || (hitInfo.collider != null && near >= best)) continue;
				best = near;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}

		static float Overlap(Bounds a, Bounds b, int axis) { return Math.Min(a.max[axis], b.max[axis]) - Math.Max(a.min[axis], b.min[axis]); }

		// One fixed step: bodies move, then pairs that begin to overlap get their events.
		internal static void Step() {
			float dt = Time.deltaTime;
			foreach(Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) {
				if(body.isKinematic) continue;
				if(body.useGravity) body.velocity += gravity * dt;
				ConstantForce push = body.GetComponent<ConstantForce>();
				if(push != null && push.enabled) body.velocity += push.force * (dt / body.mass);
				body.transform.position += body.velocity * dt;
			}
			List<Collider> all = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<Tuple<Collider, Collider>> begun = new List<Tuple<Collider, Collider>>();
			for(int i = 0; i < all.Count; i++) {
				for(int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					bool moving = Moving(ra) || Moving(rb);
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					if(!moving || (ra != null && ra == rb) || ignored.Contains(pair)) continue;
					Bounds ba = a.Box(), bb = b.Box();
					if(Overlap(ba, bb, 0) <= 0 || Overlap(ba, bb, 1) <= 0 || Overlap(ba, bb, 2) <= 0) continue;
					now.Add(pair);
					if(!touching.Contains(pair)) begun.Add(pair);
				}
			}
			touching = now;
			// Only Enter messages are sent in this stub. Unity also sends Stay and Exit messages
			// for collisions and triggers.
			foreach(Tuple<Collider, Collider> pair in begun) Contact(pair.Item1, pair.Item2);
			foreach(Tuple<Collider, Collider> pair in now) {
				Collider a = pair.Item1, b = pair.Item2;
				if(a.isTrigger || b.isTrigger || !a.enabled || !b.enabled || Moving(a.attachedRigidbody) && Moving(b.attachedRigidbody)) continue;
				if(Moving(a.attachedRigidbody)) Settle(a, b);
				else if(Moving(b.attachedRigidbody)) Settle(b, a);
			}
		}

		static bool Moving(Rigidbody body) { return body != null && !body.isKinematic; }

		// The axis of least overlap, on which boxes bounce and are pushed apart.
		static int Axis(Bounds a, Bounds b) { return Overlap(a, b, 0) < Overlap(a, b, 1) ? 0 : 1; }

		// Puts a moving body that sank into a solid collider that does not move back on its surface,
		// on the axis of least overlap, and stops its sinking there.
		static void Settle(Collider c, Collider other) {
			Bounds own = c.Box(), box = other.Box();
			int axis = Axis(own, box);
			float side = Math.Sign(own.center[axis] - box.center[axis]), depth = Overlap(own, box, axis);
			if(depth <= 0) return;
			Rigidbody body = c.attachedRigidbody;
			Vector3 p = body.transform.position, v = body.velocity;
			p[axis] += side * depth;
			body.transform.position = p;
			if(v[axis] * side < 0) v[axis] = 0;
			body.velocity = v;
		}

		static void Contact(Collider a, Collider b) {
			if(a.isTrigger || b.isTrigger) {
				Engine.Send(a.gameObject, "OnTriggerEnter", b);
				Engine.Send(b.gameObject, "OnTriggerEnter", a);
				return;
			}
			Bounds ba = a.Box(), bb = b.Box();
			Bounce(a, ba, bb);
			Bounce(b, bb, ba);
			Engine.Send(a.gameObject, "OnCollisionEnter", Hit(b));
			Engine.Send(b.gameObject, "OnCollisionEnter", Hit(a));
		}

		static Collision Hit(Collider other) {
			return new Collision { collider = other, contacts = new[] { new ContactPoint { otherCollider = other } } };
		}

		// Reflects a moving body's velocity on the axis of least overlap, away from the other box.
		static void Bounce(Collider c, Bounds own, Bounds other) {
			Rigidbody body = c.attachedRigidbody;
			if(!Moving(body)) return;
			int axis = Axis(own, other);
			Vector3 v = body.velocity;
			if(v[axis] * (own.center[axis] - other.center[axis]) < 0) {
				v[axis] = -v[axis];
				body.velocity = v;
			}
		}
	}

	// Orthographic, on a 480 x 800 pixel screen.
	public class Camera : Behaviour {
		const float Width = 480, Height = 800;
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach(GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if(c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 c = transform.position;
			float h = orthographicSize;
			return new Vector3(c.x + (position.x / Width - 0.5f) * 2 * h * Width / Height, c.y + (position.y / Height - 0.5f) * 2 * h, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 c = transform.position;
			float h = orthographicSize;
			return new Vector3(((position.x - c.x) / (2 * h * Width / Height) + 0.5f) * Width, ((position.y - c.y) / (2 * h) + 0.5f) * Height, position.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			// The ray always points along world +Z and the camera's rotation is ignored, whereas
			// Unity casts along the camera's forward direction.
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
		}
	}
}
