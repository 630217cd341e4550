/*
 * Stand-in for the game engine: the host's side. It keeps the scene's objects in creation order,
 * loads registered scenes, runs frames (lifecycle, physics, mouse events, Invoke, coroutines, end-of-
 * frame destroys and loads), finds messages by reflection and clones objects for Instantiate. The
 * console player and the tests drive it; it draws nothing and plays no sound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	static class Engine {
		internal class Timer {
			internal MonoBehaviour owner;
			internal string method;
			internal float at, rate;
		}

		internal static readonly object NoArg = new object();
		internal static TextWriter output = Console.Out;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static bool building, quitting, running;
		internal static object pendingLoad;
		internal static int frame;
		internal static Vector3 mouse;
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static GameObject hover;
		static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		internal static void Print(string line) { output.WriteLine(line); }

		// A new engine: no objects, scenes or time, prefs read again from the new data folder.
		internal static void Reset(string dataPath) {
			foreach(GameObject go in objects) {
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear(); coroutines.Clear(); timers.Clear(); destroys.Clear(); scenes.Clear();
			held.Clear(); down.Clear(); up.Clear();
			Physics.Clear();
			hover = null; pendingLoad = null; quitting = false; running = true; frame = 0;
			mouse = new Vector3(240, 400, 0);
			Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = dataPath;
			PlayerPrefs.values = null;
		}

		internal static void AddScene(string name, Action builder) { scenes.Add(new KeyValuePair<string, Action>(name, builder)); }

		// A prefab is an asset: out of the scene, never awake, only cloned.
		internal static GameObject MakePrefab(GameObject go) {
			go.prefab = true;
			foreach(GameObject g in Tree(go)) objects.Remove(g);
			return go;
		}

		internal static void Wait(float seconds) {
			for(int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && running; i--) Frame();
		}

		internal static void Tap(Vector3 screen) {
			mouse = screen;
			Press("mouse0");
			Frame();
			Release("mouse0");
			Frame();
		}

		internal static void Point(Vector3 screen) {
			mouse = screen;
			Frame();
		}

		internal static void Key(string name) {
			Press(name);
			Frame();
			Release(name);
			Frame();
		}

		static void Press(string name) { held.Add(name); down.Add(name); }
		static void Release(string name) { held.Remove(name); up.Add(name); }

		internal static void Frame() {
			if(!running) return;
			frame++;
			StartAll();
			// FixedUpdate and one physics step run exactly once per frame here, whereas Unity runs
			// them as many times as its fixed timestep fits into the time that has passed, which
			// may be zero or several.
			Each("FixedUpdate");
			Physics.Step();
			StartAll();
			MouseEvents();
			Each("Update");
			foreach(Animation a in Object.FindObjectsOfType<Animation>()) a.Advance(Time.deltaTime);
			RunTimers();
			RunCoroutines();
			Each("LateUpdate");
			foreach(KeyValuePair<Object, float> d in destroys.ToArray()) {
				if(d.Value <= Time.time + 1e-4f) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			if(pendingLoad != null) {
				object level = pendingLoad;
				pendingLoad = null;
				Load(level);
			}
			if(quitting) Quit();
			down.Clear();
			up.Clear();
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go) { return go.components.OfType<MonoBehaviour>().ToArray(); }

		static IEnumerable<MonoBehaviour> ActiveScripts() {
			return objects.ToArray().Where(go => go.activeInHierarchy).SelectMany(Scripts);
		}

		static void StartAll() {
			bool any = true;
			while(any) {
				any = false;
				foreach(MonoBehaviour b in ActiveScripts()) {
					if(b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
						b.started = true;
						any = true;
						Call(b, "Start");
					}
				}
			}
		}

		static void Each(string method) {
			foreach(MonoBehaviour b in ActiveScripts()) {
				if(b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, method);
			}
		}

		/// <summary>
		/// Only OnMouseDown and OnMouseEnter are ever sent, to the object that the Physics.Raycast
		/// from Camera.main reports. Unity also sends OnMouseUp, OnMouseExit, OnMouseOver and
		/// OnMouseDrag, which scripts never receive here.
		/// </summary>
		static void MouseEvents() {
			Camera cam = Camera.main;
			if(cam == null) return;
			RaycastHit hit;
			GameObject over = Physics.Raycast(cam.ScreenPointToRay(mouse), out hit, float.PositiveInfinity) ? hit.collider.gameObject : null;
			if(over != null && down.Contains("mouse0")) Send(over, "OnMouseDown", NoArg);
			if(over != null && !ReferenceEquals(over, hover)) Send(over, "OnMouseEnter", NoArg);
			hover = over;
		}

		static void RunTimers() {
			foreach(Timer t in timers.ToArray()) {
				if(t.owner.destroyed) {
					timers.Remove(t);
				} else if(Time.time >= t.at - 1e-4f) {
					if(t.rate < 0) timers.Remove(t);
					else t.at += t.rate;
					Call(t.owner, t.method);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			if(owner.destroyed || !owner.gameObject.activeInHierarchy) {
				Print("error Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			Step(c);
			if(!c.done) coroutines.Add(c);
			return c;
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds game time, a
		// Coroutine its end; a nested IEnumerator runs in place.
		static void Step(Coroutine c) {
			c.frame = frame;
			c.wakeAt = 0;
			c.waitFor = null;
			try {
				while(c.stack.Count > 0) {
					IEnumerator top = c.stack.Peek();
					if(!top.MoveNext()) {
						c.stack.Pop();
						continue;
					}
					if(top.Current is IEnumerator) {
						c.stack.Push((IEnumerator)top.Current);
						continue;
					}
					if(top.Current is WaitForSeconds) c.wakeAt = Time.time + ((WaitForSeconds)top.Current).seconds;
					c.waitFor = top.Current as Coroutine;
					return;
				}
			} catch(Exception e) {
				Report(e);
			}
			c.done = true;
		}

		static void RunCoroutines() {
			foreach(Coroutine c in coroutines.ToArray()) {
				if(c.owner.destroyed) c.done = true;
				if(c.done || c.frame == frame || Time.time < c.wakeAt - 1e-4f || (c.waitFor != null && !c.waitFor.done)) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static List<GameObject> Tree(GameObject go) {
			List<GameObject> list = new List<GameObject> { go };
			foreach(Transform child in go.transform.children) list.AddRange(Tree(child.gameObject));
			return list;
		}

		internal static GameObject Root(Object obj) {
			Transform t = obj is GameObject ? ((GameObject)obj).transform : ((Component)obj).transform;
			while(t.parentT != null) t = t.parentT;
			return t.gameObject;
		}

		internal static void Attach(GameObject go, Component c) {
			c.owner = go;
			go.components.Add(c);
			if(c.GetType().Assembly == typeof(Engine).Assembly) return;
			// Public strings, arrays and lists start empty, as the engine's serializer leaves them.
			foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if(f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if(t == typeof(string)) f.SetValue(c, "");
				else if(t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		internal static Component Add(GameObject go, Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			Attach(go, c);
			if(c is MonoBehaviour && go.activeInHierarchy && !building) Wake((MonoBehaviour)c);
			return c;
		}

		internal static void Wake(MonoBehaviour b) {
			if(!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if(b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static void WakeAll(IEnumerable<GameObject> list) {
			foreach(GameObject go in list.ToArray()) {
				if(!go.activeInHierarchy) continue;
				foreach(MonoBehaviour b in Scripts(go)) {
					if(!b.awoken) Wake(b);
				}
			}
		}

		internal static void Activation(GameObject go, bool on) {
			if(building || go.prefab) return;
			foreach(MonoBehaviour b in Scripts(go)) {
				if(on) Wake(b);
				else if(b.awoken && b.enabled) Call(b, "OnDisable");
			}
			if(!on) coroutines.ForEach(c => c.done |= ReferenceEquals(c.owner.gameObject, go));
		}

		internal static void Destroy(Object obj, float t) {
			if(obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj) {
			if(obj.destroyed) return;
			if(!(obj is GameObject)) {
				Component c = obj as Component;
				if(c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
				if(c != null) c.gameObject.components.Remove(c);
				obj.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			List<GameObject> tree = Tree(go);
			foreach(GameObject g in tree) {
				foreach(MonoBehaviour b in Scripts(g)) {
					if(b.awoken) Call(b, "OnDestroy");
				}
			}
			foreach(GameObject g in tree) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
			if((object)go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
		}

		static IEnumerable<GameObject> Roots() { return objects.Where(go => (object)go.transform.parentT == null).ToArray(); }

		static void Load(object level) {
			int index = level is int ? (int)level : scenes.FindIndex(s => s.Key == (string)level);
			if(index < 0 || index >= scenes.Count) {
				Print("error Level '" + level + "' couldn't be loaded");
				return;
			}
			foreach(GameObject go in Roots()) {
				if(!go.keep) DestroyNow(go);
			}
			Physics.Clear();
			hover = null;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Print("scene " + index + " " + scenes[index].Key);
			building = true;
			try {
				scenes[index].Value();
			} finally {
				building = false;
			}
			WakeAll(objects);
			foreach(MonoBehaviour b in ActiveScripts()) Call(b, "OnLevelWasLoaded", index);
		}

		static void Quit() {
			foreach(MonoBehaviour b in ActiveScripts()) Call(b, "OnApplicationQuit");
			foreach(GameObject go in Roots()) DestroyNow(go);
			PlayerPrefs.Save();
			running = false;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map) {
				if(pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			}
			if(position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			if(!building) WakeAll(Tree(copy));
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach(Component c in source.components.Skip(1)) {
				Component d = (Component)Activator.CreateInstance(c.GetType());
				d.owner = copy;
				copy.components.Add(d);
				map[c] = d;
			}
			foreach(Transform child in source.transform.children) {
				Transform t = CloneTree(child.gameObject, map).transform;
				t.parentT = copy.transform;
				copy.transform.children.Add(t);
			}
			return copy;
		}

		// Copies what the engine's serializer would: every engine field, and the public fields of
		// scripts; references into the cloned hierarchy point at the copies.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			for(Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if((f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || t.Assembly == typeof(Engine).Assembly)) f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			Object mapped;
			if((object)o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			if(value is ICloneable && !(value is string) && !(value is Array)) return ((ICloneable)value).Clone();
			IList list = value as IList;
			if(list == null) return value;
			IList copy = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
			for(int i = 0; i < list.Count; i++) {
				if(copy is Array) copy[i] = CopyValue(list[i], map);
				else copy.Add(CopyValue(list[i], map));
			}
			return copy;
		}

		internal static void Message(GameObject go, string method, object value, SendMessageOptions options, bool broadcast) {
			bool taken = false;
			foreach(GameObject g in broadcast ? Tree(go) : new List<GameObject> { go }) {
				if(g.activeInHierarchy) taken |= Send(g, method, value);
			}
			if(!taken && options == SendMessageOptions.RequireReceiver) Print("error SendMessage " + method + " has no receiver!");
		}

		internal static bool Send(GameObject go, string method, object value) {
			bool taken = false;
			foreach(MonoBehaviour b in Scripts(go)) {
				if(!b.destroyed) taken |= Call(b, method, value);
			}
			return taken;
		}

		// The method of that name, any visibility, taking the value when its one parameter fits it,
		// else taking nothing.
		internal static MethodInfo Pick(Type type, string name, object value) {
			MethodInfo[] found;
			if(!methods.TryGetValue(type.FullName + "." + name, out found)) {
				List<MethodInfo> list = new List<MethodInfo>();
				for(Type t = type; t != typeof(MonoBehaviour); t = t.BaseType) {
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				}
				methods[type.FullName + "." + name] = found = list.ToArray();
			}
			if(value != NoArg) {
				foreach(MethodInfo m in found) {
					ParameterInfo[] p = m.GetParameters();
					if(p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))) return m;
				}
			}
			return found.FirstOrDefault(m => m.GetParameters().Length == 0);
		}

		internal static bool Call(MonoBehaviour b, string name, object value = null) {
			MethodInfo m = Pick(b.GetType(), name, value ?? NoArg);
			if(m == null) return false;
			try {
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
				if(result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			} catch(TargetInvocationException e) {
				Report(e.InnerException);
			}
			return true;
		}

		static void Report(Exception e) {
			Print("error " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; internal set; }

		public static void LoadLevel(int index) { Engine.pendingLoad = index; }
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static void Quit() { Engine.quitting = true; }
		/// <summary>
		/// Only prints the address, whereas Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open URL " + url); }
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds, whereas in Unity deltaTime is the measured
		/// length of the last frame. So time is the frame count times 0.02, and 50 frames make one
		/// second.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Engine.frame * deltaTime; } }
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static bool GetMouseButtonDown(int button) { return Engine.down.Contains("mouse" + button); }
		public static bool GetMouseButtonUp(int button) { return Engine.up.Contains("mouse" + button); }
		public static bool GetKey(string name) { return Engine.held.Contains(name); }
		/// <summary>
		/// A KeyCode is matched by its lower-cased enum name, so KeyCode.LeftArrow reads the held
		/// name "leftarrow", while Unity's name for that key in GetKey(string) is "left".
		/// </summary>
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString().ToLower()); }
		public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key.ToString().ToLower()); }
	}

	public static class Debug {
		/// <summary>
		/// Writes the text to the engine's output as a bare line, whereas Unity's console also
		/// records a log type and a stack trace.
		/// </summary>
		public static void Log(object message) { Engine.Print("" + message); }
	}

	// Kept in PlayerPrefs.txt in the data folder: read on first use, written on Save and on quit.
	public static class PlayerPrefs {
		internal static SortedDictionary<string, object> values;

		/// <summary>
		/// Unity keeps prefs in platform storage such as the Windows registry, but here they live
		/// in this tab-separated file under persistentDataPath, one line of type, key and value per
		/// entry.
		/// </summary>
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static SortedDictionary<string, object> Values {
			get {
				if(values != null) return values;
				values = new SortedDictionary<string, object>();
				if(!File.Exists(FilePath)) return values;
				foreach(string line in File.ReadAllLines(FilePath)) {
					string[] part = line.Split(new[] { '\t' }, 3);
					values[part[1]] = part[0] == "i" ? int.Parse(part[2]) : part[0] == "f" ? (object)float.Parse(part[2], System.Globalization.CultureInfo.InvariantCulture) : part[2];
				}
				return values;
			}
		}

		static T Get<T>(string key, T defaultValue) {
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Save() {
			File.WriteAllLines(FilePath, Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t"
				+ (kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value)));
		}
	}
}
