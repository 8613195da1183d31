// Stand-in for the Unity engine (UnityEngine), which does not run here: the scene objects that
// src/ calls, and Engine, through which the example plays Unity's part (build a scene, run
// frames, feed input). Positions are world positions; a parent's rotation and scale do not move
// its children.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		public override string ToString() {
			return name;
		}

		/// <summary>
		/// Copies a GameObject with its components, children, position and rotation, and wakes the copy.
		/// </summary>
		public static Object Instantiate(Object original) {
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = (GameObject)original;
			GameObject copy = go.Copy(null);
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		/// <summary>
		/// The GameObject leaves the scene at the end of the frame in which t seconds have passed.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) {
			Engine.destroyQueue.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Engine.time + t));
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			if (value)
				Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// This object first, then its active children depth first.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// Finds an active object by name, or by a path of names such as "Level_3/Marker_2".
		/// </summary>
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			foreach (GameObject go in Engine.objects) {
				if (go.name != path[0] || !go.activeInHierarchy)
					continue;
				Transform t = go.transform;
				for (int i = 1; i < path.Length && t != null; i++)
					t = t.children.FirstOrDefault(c => c.name == path[i] && c.gameObject.activeInHierarchy);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}

		internal GameObject Copy(Transform parent) {
			GameObject go = new GameObject(name);
			go.active = active;
			go.transform.parent = parent;
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components)
				go.components.Add(c.CopyTo(go));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(go.transform);
			return go;
		}

		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		internal Component CopyTo(GameObject go) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
				b.awoken = b.started = false;
			return c;
		}
	}

	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Moving a transform moves its children by the same amount.
		/// </summary>
		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 move = value - worldPosition;
				foreach (GameObject go in gameObject.Tree())
					go.transform.worldPosition = go.transform.worldPosition + move;
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		/// <summary>
		/// Runs the script's own Awake, Start or Update, if it has one; an exception is logged, as Unity does.
		/// </summary>
		internal void Call(string method) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null)
					m.Invoke(this, null);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}
	}

	/// <summary>
	/// Unity's part: the scenes by name, the scene's objects in creation order, frame time, held
	/// keys (this frame's and the frame before's), and the scene to load at the end of the frame.
	/// </summary>
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		public static List<GameObject> objects = new List<GameObject>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		public static float time;
		public static bool quit;
		public const float frameTime = 1f / 30f;
		internal static string levelToLoad;
		internal static List<KeyValuePair<GameObject, float>> destroyQueue = new List<KeyValuePair<GameObject, float>>();
		static bool building;

		/// <summary>
		/// Builds the scene whole, then runs Awake on its active objects in creation order.
		/// </summary>
		public static void LoadLevel(string name) {
			Console.WriteLine("[Scene] " + name);
			objects.Clear();
			destroyQueue.Clear();
			building = true;
			scenes[name]();
			building = false;
			Wake(null);
		}

		/// <summary>
		/// Takes a prefab out of the scene: nothing finds or runs it until it is instantiated.
		/// </summary>
		public static GameObject Prefab(GameObject go) {
			foreach (GameObject part in go.Tree())
				objects.Remove(part);
			return go;
		}

		/// <summary>
		/// Awake, once, for every active object under root (every object when root is null).
		/// </summary>
		internal static void Wake(GameObject root) {
			if (building)
				return;
			List<GameObject> tree = root == null ? objects.ToList() : root.Tree().ToList();
			foreach (GameObject go in tree.Where(o => o.activeInHierarchy))
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					if (!b.awoken) {
						b.awoken = true;
						b.Call("Awake");
					}
		}

		/// <summary>
		/// One frame: Start where it has not run, Update, then the destroys and the level load
		/// that are due. Returns true when a level was loaded.
		/// </summary>
		public static bool Frame() {
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				if (b.gameObject.activeInHierarchy)
					b.Call("Update");
			time += frameTime;
			keysBefore = new HashSet<KeyCode>(keys);
			keys.Clear();
			foreach (KeyValuePair<GameObject, float> due in destroyQueue.Where(d => d.Value <= time).ToList()) {
				destroyQueue.Remove(due);
				due.Key.transform.parent = null;
				foreach (GameObject go in due.Key.Tree()) {
					go.destroyed = true;
					objects.Remove(go);
				}
			}
			string level = levelToLoad;
			levelToLoad = null;
			if (level != null)
				LoadLevel(level);
			return level != null;
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
	}
}
