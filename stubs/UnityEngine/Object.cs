// Stand-in of the Unity engine (UnityEngine): objects, components and transforms, enough to run the
// game's scripts without Unity. Not the engine: no rendering, no physics solver.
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
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object compares equal to null, as in the engine.
		static bool Dead (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return Dead (a) ? Dead (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !Dead (o);
		}

		public override bool Equals (object o)
		{
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Host.Clone (original as GameObject, position, rotation) as T;
		}

		// Destroys a GameObject, with its children, at the end of the frame.
		public static void Destroy (Object obj)
		{
			if (obj is GameObject)
				Host.dying.Add ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			((GameObject)obj).keep = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType (type).FirstOrDefault ();
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return Host.Objects ().SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		// asset: a registered prefab, which never runs; keep: spared by scene loads.
		internal bool asset, keep;
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Host.roots.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
			Host.Refresh (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public T GetComponentInChildren<T> ()
		{
			return transform.GetComponentInChildren<T> ();
		}

		// Public string, array and List fields start empty, as the engine's serializer makes them.
		public T AddComponent<T> () where T : Component
		{
			T c = Activator.CreateInstance<T> ();
			foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				Type type = f.FieldType;
				if (f.GetValue (c) != null)
					continue;
				if (type == typeof (string))
					f.SetValue (c, "");
				else if (type.IsArray)
					f.SetValue (c, Array.CreateInstance (type.GetElementType (), 0));
				else if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (List<>))
					f.SetValue (c, Activator.CreateInstance (type));
			}
			c.gameObject = this;
			components.Add (c);
			Host.Refresh (this);
			return c;
		}

		// Calls the method of that name, public or not, on each MonoBehaviour of an active object.
		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Host.Call (c, methodName, value);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName);
		}

		public static GameObject Find (string name)
		{
			return Host.Objects ().FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Host.Objects ().FirstOrDefault (g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		// The object itself first, then its children in order; inactive objects are skipped.
		public T GetComponentInChildren<T> ()
		{
			T found = gameObject.activeInHierarchy ? GetComponent<T> () : default (T);
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild (i).GetComponentInChildren<T> ();
			return found;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		internal Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				else
					Host.roots.Remove (gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				else
					Host.roots.Add (gameObject);
				position = keep;
				Host.Refresh (gameObject);
			}
		}

		public Vector3 up {
			get { return rotation * Vector3.up; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// Moves along the object's own rotation.
		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				Host.Refresh (gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// live: OnEnable has run and OnDisable not since; started: Start has run.
		internal bool live, started;

		public void Invoke (string methodName, float time)
		{
			Host.tasks.Add (new Host.Task { owner = this, method = methodName, time = time, frame = Host.frame });
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Resume (new Host.Task { owner = this, routine = routine, frame = Host.frame });
		}
	}
}
