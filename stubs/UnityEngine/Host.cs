// Stand-in of the Unity engine: the host's part. It runs frames (Start, Update, Rigidbody2D motion,
// due Invokes and coroutines, destructions, scene loads), builds registered scenes and keeps
// registered prefabs. There is no collision detection or input device: the host sends
// OnTriggerEnter2D and OnMouseUpAsButton with SendMessage, and sets Input's fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Task
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float time;
			public int frame;
		}

		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<GameObject> dying = new List<GameObject> ();
		internal static List<Task> tasks = new List<Task> ();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		internal static int frame;
		internal static string activeScene = "";
		internal static event Action resetting;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static string nextScene;
		static AsyncOperation loading;
		static bool building;

		// Registers what a scene holds: build creates its objects when the scene loads.
		public static void Scene (string name, Action build)
		{
			scenes [name] = build;
		}

		// Registers a prefab for Resources.Load; it never runs, only its clones do.
		public static GameObject Prefab (string path, GameObject prefab)
		{
			prefab.asset = true;
			roots.Remove (prefab);
			prefabs [path] = prefab;
			return prefab;
		}

		// Creates objects as a scene load does: OnEnable runs once build has set every field.
		public static void Build (Action build)
		{
			building = true;
			try {
				build ();
			} finally {
				building = false;
			}
			foreach (GameObject g in roots.ToArray ())
				Refresh (g);
		}

		public static void Run (int frames, float deltaTime = 0.02f)
		{
			for (int n = 0; n < frames; n++) {
				frame++;
				Time.deltaTime = deltaTime * Time.timeScale;
				List<MonoBehaviour> behaviours = Objects ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
				foreach (MonoBehaviour b in behaviours)
					if (b.live && !b.started) {
						b.started = true;
						Call (b, "Start");
					}
				foreach (MonoBehaviour b in behaviours)
					if (b.live && b.started)
						Call (b, "Update");
				// Velocity moves each body once per frame by the scaled deltaTime, with no gravity
				// or contacts, unlike Unity, which steps Rigidbody2D on its fixed physics timestep
				// and applies gravity and collisions.
				foreach (GameObject g in Objects ())
					foreach (Rigidbody2D body in g.components.OfType<Rigidbody2D> ())
						g.transform.position += (Vector3)body.velocity * Time.deltaTime;
				RunTasks ();
				while (dying.Count > 0) {
					GameObject g = dying [0];
					dying.RemoveAt (0);
					Kill (g);
				}
				if (nextScene != null)
					LoadNow ();
				Input.released = null;
			}
		}

		// Destroys everything and clears every registration, for a fresh start.
		public static void Reset ()
		{
			while (roots.Count > 0)
				foreach (GameObject g in roots.ToArray ())
					Kill (g);
			scenes.Clear ();
			prefabs.Clear ();
			tasks.Clear ();
			dying.Clear ();
			nextScene = null;
			loading = null;
			activeScene = "";
			Time.timeScale = 1;
			Input.released = null;
			Input.mouseHeld = false;
			Application.quitRequested = false;
			Application.dataPath = Application.gameFolder;
			Social.Active = null;
			if (resetting != null)
				resetting ();
		}

		internal static AsyncOperation Load (string name)
		{
			nextScene = name;
			return loading = new AsyncOperation ();
		}

		static void LoadNow ()
		{
			string name = nextScene;
			nextScene = null;
			foreach (GameObject g in roots.Where (r => !r.keep).ToList ())
				Kill (g);
			activeScene = name;
			Action build;
			if (scenes.TryGetValue (name, out build))
				Build (build);
			loading.isDone = true;
			loading.progress = 1;
		}

		// The active objects of the scene, children included.
		internal static List<GameObject> Objects ()
		{
			List<GameObject> all = new List<GameObject> ();
			foreach (GameObject g in roots.ToArray ())
				Collect (g, all);
			return all;
		}

		static void Collect (GameObject g, List<GameObject> all)
		{
			if (!g.activeInHierarchy)
				return;
			all.Add (g);
			foreach (Transform child in g.transform.children)
				Collect (child.gameObject, all);
		}

		static List<GameObject> Tree (GameObject g)
		{
			List<GameObject> all = new List<GameObject> { g };
			foreach (Transform child in g.transform.children)
				all.AddRange (Tree (child.gameObject));
			return all;
		}

		// Calls OnEnable or OnDisable on each behaviour whose active state has changed.
		internal static void Refresh (GameObject g)
		{
			if (building)
				return;
			foreach (Component c in g.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (ReferenceEquals (b, null))
					continue;
				bool now = g.activeInHierarchy && b.enabled && !g.destroyed;
				if (now == b.live)
					continue;
				b.live = now;
				if (!now)
					tasks.RemoveAll (t => t.owner == b && t.routine != null);
				Call (b, now ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in g.transform.children.ToArray ())
				Refresh (child.gameObject);
		}

		static void Kill (GameObject g)
		{
			if (g.destroyed)
				return;
			List<GameObject> tree = Tree (g);
			foreach (GameObject x in tree)
				x.destroyed = true;
			// Destruction runs OnDisable through Refresh but never OnDestroy, unlike Unity, which
			// also calls OnDestroy on the destroyed object's behaviours.
			Refresh (g);
			foreach (GameObject x in tree)
				foreach (Component c in x.components)
					c.destroyed = true;
			if (g.transform.parent != null)
				g.transform.parent.children.Remove (g.transform);
			roots.Remove (g);
		}

		// Calls a method by name, public or not, with no argument or the one given.
		internal static void Call (object target, string name, object arg = null)
		{
			MethodInfo m;
			if (!methods.TryGetValue ((target.GetType (), name), out m)) {
				for (Type t = target.GetType (); t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
				methods [(target.GetType (), name)] = m;
			}
			if (m != null)
				m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 1 ? new [] { arg } : null, null);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its scaled time.
		internal static void Resume (Task task)
		{
			tasks.Remove (task);
			if (!task.routine.MoveNext ())
				return;
			WaitForSeconds wait = task.routine.Current as WaitForSeconds;
			task.time = wait == null ? 0 : wait.seconds;
			tasks.Add (task);
		}

		static void RunTasks ()
		{
			foreach (Task task in tasks.ToArray ()) {
				if (task.owner.destroyed) {
					tasks.Remove (task);
					continue;
				}
				if (task.frame == frame || !tasks.Contains (task))
					continue;
				task.time -= Time.deltaTime;
				if (task.time > 0)
					continue;
				if (task.routine != null) {
					Resume (task);
				} else {
					tasks.Remove (task);
					Call (task.owner, task.method);
				}
			}
		}

		// Clones a hierarchy: components are made again with their public and [SerializeField]
		// fields copied, and references into the original point to the clone's counterparts.
		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject root = Copy (original, map);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType (); t != typeof (Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.IsPublic || f.IsDefined (typeof (SerializeField), false))
								f.SetValue (pair.Value, Map (f.GetValue (pair.Key), map));
			root.name = original.name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.rotation = rotation;
			roots.Add (root);
			Refresh (root);
			return root;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> map)
		{
			GameObject g = new GameObject (original.name);
			roots.Remove (g);
			g.tag = original.tag;
			g.active = original.active;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localScale = original.transform.localScale;
			g.transform.rotation = original.transform.rotation;
			map [original] = g;
			map [original.transform] = g.transform;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component copy = (Component)Activator.CreateInstance (c.GetType ());
				copy.gameObject = g;
				g.components.Add (copy);
				map [c] = copy;
			}
			foreach (Transform child in original.transform.children) {
				Transform t = Copy (child.gameObject, map).transform;
				t.parentTransform = g.transform;
				g.transform.children.Add (t);
			}
			return g;
		}

		static object Map (object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value is Object && map.TryGetValue (value, out mapped))
				return mapped;
			if (value is Array) {
				Array array = (Array)((Array)value).Clone ();
				for (int i = 0; i < array.Length; i++)
					array.SetValue (Map (array.GetValue (i), map), i);
				return array;
			}
			if (value is IList && value.GetType ().IsGenericType) {
				IList list = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in (IList)value)
					list.Add (Map (item, map));
				return list;
			}
			return value;
		}
	}
}
