/*
 * Stand-in for the Unity engine (not Unity's code): one current scene of GameObjects, the messages
 * Unity sends by name, the frame loop, coroutines and timers, scene loading, time and input. The
 * host (example/ or the tests) registers the scenes in build order, feeds input and calls Frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.Clone(source, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				foreach (FieldInfo f in Engine.Fields(c.GetType()))
				{
					Object target = f.GetValue(c) as Object;
					if (target != null && map.ContainsKey(target)) f.SetValue(c, map[target]);
				}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return original is Component ? map[original] : copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>The object goes at the end of the frame in which its scaled time is due.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj != null) Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.clock + t));
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>A new object joins the current scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			// Deactivating calls no OnDisable here, unlike Unity; activating wakes the object and
			// its children, calling OnEnable on every enabled behaviour.
			if (active == value) return;
			active = value;
			if (activeInHierarchy) Engine.Wake(this);
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			// Outside a scene build this wakes the whole object, so behaviours already on it get
			// OnEnable again; Unity calls Awake and OnEnable only on the added one.
			if (!Engine.loading && activeInHierarchy) Engine.Wake(this);
			return c;
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any string is a tag here; Unity throws for a tag that is not defined.
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				// Turning a behaviour off calls no OnDisable here, unlike Unity.
				bool was = isEnabled;
				isEnabled = value;
				if (value && !was && gameObject.activeInHierarchy && !Engine.loading) Engine.Call(this, "OnEnable", null);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal AsyncOperation operation;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Engine.Step(co);
			if (!co.done) Engine.coroutines.Add(co);
			return co;
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Engine.clock + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// World position is the parents' positions plus the local one; rotation and scale are
			// ignored, unlike Unity's Transform.
			get { return parentTransform == null ? local : Add(parentTransform.position, local, 1); }
			set { local = parentTransform == null ? value : Add(value, parentTransform.position, -1); }
		}

		static Vector3 Add(Vector3 a, Vector3 b, float sign) { return new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z); }

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal int level;
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.clock; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		/// <summary>Filled by the host for one frame, cleared when the frame ends.</summary>
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<int> mouseButtonsDown = new HashSet<int>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown.Contains(button); }
	}

	/// <summary>
	/// Only these five keys exist, so Program rejects any other name.
	/// </summary>
	public enum KeyCode { Space, Z, X, LeftShift, Escape }

	public static class Application
	{
		/// <summary>The folder named by PERSISTENT_DATA_PATH, else ~/.runner-data; made when missing.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".runner-data");
				System.IO.Directory.CreateDirectory(path);
				return path;
			}
		}

		public static int loadedLevel { get { return Engine.level; } }
		public static void LoadLevel(string name) { Engine.pending = Engine.IndexOf(name); }
		public static void LoadLevel(int index) { Engine.pending = index; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.loadOperation = new AsyncOperation { level = Engine.IndexOf(name) };
			return Engine.loadOperation;
		}

		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// Prints the URL instead of opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	/// <summary>The host's side: scenes, the frame loop, and what the scripts' calls leave for it.</summary>
	public static class Engine
	{
		internal class Invoke { internal MonoBehaviour owner; internal string method; internal double next; internal float rate; }

		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> sceneNames = new List<string>();
		static List<Action> builders = new List<Action>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static double clock;
		internal static bool loading;
		internal static int level = -1, pending = -1;
		internal static AsyncOperation loadOperation;
		/// <summary>Set by Application.Quit: the host ends the program.</summary>
		public static bool quit;
		static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		public static string sceneName { get { return level < 0 ? "" : sceneNames[level]; } }

		public static void AddScene(string name, Action build) { sceneNames.Add(name); builders.Add(build); }

		/// <summary>Takes an object out of the scene, to be Instantiated like a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		internal static int IndexOf(string name)
		{
			int i = sceneNames.IndexOf(name);
			if (i < 0) Debug.Log("Level '" + name + "' couldn't be loaded");
			return i;
		}

		/// <summary>Loads a scene now: the old objects go, the new ones are built and woken.</summary>
		public static void Load(int index)
		{
			// Old objects are only marked destroyed; no OnDisable or OnDestroy runs, unlike Unity.
			foreach (GameObject go in objects) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); Physics2D.touching.Clear();
			loadOperation = null; pending = -1;
			level = index;
			loading = true;
			builders[index]();
			loading = false;
			foreach (GameObject go in objects.ToList()) if (go.activeInHierarchy) Wake(go);
		}

		/// <summary>One frame of realSeconds: Start, physics, Update, invokes, coroutines, OnGUI, destroys, a load.</summary>
		public static void Frame(float realSeconds)
		{
			Time.deltaTime = realSeconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (Behaviour b in Live()) if (!b.started) { b.started = true; Call(b, "Start", null); }
			Physics2D.Step(Time.deltaTime);
			foreach (Behaviour b in Live()) if (b.started) Call(b, "Update", null);
			foreach (Invoke i in invokes.ToList())
				if (clock >= i.next && !i.owner.destroyed && invokes.Contains(i)) { i.next += i.rate; Call(i.owner, i.method, null); }
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (co.operation != null ? co.operation.isDone : clock >= co.until) Step(co);
			}
			coroutines.RemoveAll(co => co.done);
			foreach (Behaviour b in Live()) if (b.started) Call(b, "OnGUI", null);
			foreach (var d in destroys.Where(d => d.Value <= clock).ToList())
			{
				destroys.Remove(d);
				// Removed objects and components get no OnDestroy call, unlike Unity.
				if (d.Key is GameObject) Remove((GameObject)d.Key);
				else { d.Key.destroyed = true; ((Component)d.Key).gameObject.components.Remove((Component)d.Key); }
			}
			Input.keysDown.Clear();
			Input.mouseButtonsDown.Clear();
			if (loadOperation != null)
			{
				// Progress steps 0.3 a frame up to 0.9 with no real loading, so the scene loads at
				// the end of the fourth frame that ends after LoadLevelAsync.
				if (loadOperation.progress >= 0.9f) { pending = loadOperation.level; loadOperation.progress = 1; loadOperation.isDone = true; loadOperation = null; }
				else loadOperation.progress = Math.Min(0.9f, loadOperation.progress + 0.3f);
			}
			if (pending >= 0) { int next = pending; pending = -1; Load(next); }
		}

		static List<Behaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled && !b.destroyed).ToList();
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
		}

		/// <summary>Awake once, then OnEnable, for each behaviour now active in the hierarchy.</summary>
		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
				if (b.enabled) Call(b, "OnEnable", null);
			}
			foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.components.Clear();
			foreach (Component c in source.components)
			{
				Component k = c.Clone();
				k.gameObject = copy;
				k.destroyed = false;
				if (k is Behaviour) { ((Behaviour)k).awoken = false; ((Behaviour)k).started = false; }
				if (k is Transform) { copy.transform = (Transform)k; ((Transform)k).children = new List<Transform>(); }
				copy.components.Add(k);
				map[c] = k;
			}
			map[source] = copy;
			copy.transform.parent = null;
			copy.transform.position = source.transform.position;
			if (parent != null) copy.transform.parent = parent;
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType)) yield return f;
		}

		internal static void Step(Coroutine co)
		{
			if (!co.routine.MoveNext()) { co.done = true; return; }
			object wait = co.routine.Current;
			co.operation = wait as AsyncOperation;
			co.until = clock + (wait is WaitForSeconds ? ((WaitForSeconds)wait).seconds : 0);
		}

		/// <summary>Calls a message by name, public or not, when the behaviour has it.</summary>
		internal static bool Call(Behaviour b, string name, object value)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
				methods[key] = found = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name && m.GetParameters().Length <= 1 && m.DeclaringType != typeof(object)).ToArray();
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? found.FirstOrDefault();
			if (method == null) return false;
			object result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator) ((MonoBehaviour)b).StartCoroutine((IEnumerator)result);
			return true;
		}
	}
}
