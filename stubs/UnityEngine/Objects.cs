/*
 * Stand-in for the game engine: Object with its fake null, GameObject, Component, Behaviour,
 * MonoBehaviour (coroutines, Invoke), ScriptableObject and Transform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		[NonSerialized] internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }
		public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0); }
		/// <summary>
		/// Unity honours DontDestroyOnLoad only on root objects and warns otherwise, but here any
		/// object or component marks its whole root hierarchy as kept.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { Engine.Root(target).keep = true; }
		public static T FindObjectOfType<T>() where T : Component { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
	}

	public sealed class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool active = true, prefab, keep;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		// Passing typeof(RectTransform) gives the object a RectTransform in place of its Transform.
		public GameObject(string name, params Type[] components) {
			this.name = name;
			// Only RectTransform is looked for in the type list, and any other listed type is
			// ignored, whereas Unity adds a component of each type given.
			Engine.Attach(this, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			if(active == value) return;
			List<GameObject> tree = Engine.Tree(this);
			bool[] before = tree.Select(go => go.activeInHierarchy).ToArray();
			active = value;
			for(int i = 0; i < tree.Count; i++) {
				if(tree[i].activeInHierarchy != before[i]) Engine.Activation(tree[i], value);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)Engine.Add(this, typeof(T)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() {
			return Engine.Tree(this).Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SendMessage(string methodName) { Engine.Message(this, methodName, Engine.NoArg, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Message(this, methodName, value, options, false);
		}
		public void BroadcastMessage(string methodName, object parameter) {
			Engine.Message(this, methodName, parameter, SendMessageOptions.RequireReceiver, true);
		}

		/// <summary>
		/// The name is compared whole, so a path such as "Parent/Child", which Unity's Find follows
		/// through the hierarchy, matches only an object whose own name is that entire string.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName, object parameter) { owner.BroadcastMessage(methodName, parameter); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if(on == value) return;
				on = value;
				MonoBehaviour script = this as MonoBehaviour;
				if(script != null && script.awoken && owner.activeInHierarchy) Engine.Call(script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)Engine.Pick(GetType(), methodName, Engine.NoArg).Invoke(this, null));
		}
		public void StopAllCoroutines() { Engine.coroutines.ForEach(c => c.done |= c.owner == this); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float wakeAt;
		internal Coroutine waitFor;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Position and scale follow the parent (world = parent's position + local position scaled by the
	// parent's scale); rotation is kept but plays no part in positions.
	public class Transform : Component, IEnumerable {
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }
		public Vector3 position {
			get { return parentT == null ? localPos : parentT.position + Vector3.Scale(parentT.lossyScale, localPos); }
			set { localPos = parentT == null ? value : Divide(value - parentT.position, parentT.lossyScale); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// Keeps the world position, rotation and scale.
		public void SetParent(Transform newParent) {
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if(parentT != null) parentT.children.Remove(this);
			parentT = newParent;
			if(newParent != null) newParent.children.Add(this);
			position = pos;
			rotation = rot;
			localScl = newParent == null ? scale : Divide(scale, newParent.lossyScale);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self) {
			Quaternion q = Quaternion.Euler(eulerAngles);
			if(relativeTo == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}

	public class RectTransform : Transform { }
}
