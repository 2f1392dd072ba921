// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): the engine is a host program, not rebuilt; this holds only the members the scripts
// call, and Host runs them as Unity runs a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		// A deep copy of a GameObject with its children and components; references that point into
		// the original point into the copy.
		public static T Instantiate<T> (T original) where T : Object
		{
			var map = new Dictionary<object, object> ();
			// Any Object but a GameObject fails this cast, whereas Unity's Instantiate also clones
			// a component together with its GameObject.
			var copy = Clone ((GameObject)(Object)original, map);
			foreach (var pair in map) {
				if (pair.Key is Transform || !(pair.Key is Component))
					continue;
				for (var type = pair.Key.GetType (); type != typeof (Component); type = type.BaseType)
					foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!field.IsDefined (typeof (NonSerializedAttribute))) {
							var value = field.GetValue (pair.Key);
							field.SetValue (pair.Value, value != null && map.TryGetValue (value, out var mapped) ? mapped : value);
						}
			}
			// Awake is called on every cloned behaviour, even on inactive objects, where Unity
			// waits until the object is activated.
			if (Host.started)
				foreach (var value in map.Values)
					if (value is MonoBehaviour behaviour)
						Host.Call (behaviour, "Awake");
			return (T)(Object)copy;
		}

		static GameObject Clone (GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject (source.name + "(Clone)") { active = source.active };
			map [source] = copy;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components)
				if (!(component is Transform))
					map [component] = copy.Add (component.GetType ());
			foreach (var child in source.transform.children)
				Clone (child.gameObject, map).transform.SetParent (copy.transform);
			return copy;
		}

		// Gone at the frame's end.
		public static void Destroy (Object obj)
		{
			// Host removes only destroyed GameObjects, so a destroyed component stays attached
			// here, unlike Unity, which removes it.
			Host.destroyed.Add (obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			// Every object here is a UI object, so its transform is a RectTransform.
			transform = (Transform)Add (typeof (RectTransform));
			Host.objects.Add (this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			// Only the flag changes: no OnEnable, OnDisable or first Awake runs here, as Unity
			// would run on activation.
			active = value;
		}

		public T GetComponent<T> ()
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return default;
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponentInChildren<T> ()
		{
			var found = GetComponent<T> ();
			// Inactive children are searched too, while Unity's parameterless
			// GetComponentInChildren skips inactive objects.
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		// Components added once the scene runs get Awake at once.
		public Component AddComponent (Type type)
		{
			var component = Add (type);
			if (Host.started && component is MonoBehaviour behaviour)
				Host.Call (behaviour, "Awake");
			return component;
		}

		internal Component Add (Type type)
		{
			var component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			// Public lists, arrays and strings start empty, as Unity's serializer leaves them.
			foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
				if (field.GetValue (component) == null) {
					if (field.FieldType == typeof (string))
						field.SetValue (component, string.Empty);
					else if (field.FieldType.IsArray)
						field.SetValue (component, Array.CreateInstance (field.FieldType.GetElementType (), 0));
					else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition () == typeof (List<>))
						field.SetValue (component, Activator.CreateInstance (field.FieldType));
				}
			components.Add (component);
			if (component is MonoBehaviour behaviour)
				Host.behaviours.Add (behaviour);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class Coroutine
	{
		internal readonly IEnumerator routine;
		internal object current;

		internal Coroutine (IEnumerator routine)
		{
			this.routine = routine;
		}

		internal void Step ()
		{
			try {
				if (routine.MoveNext ()) {
					current = routine.Current;
					return;
				}
			} catch (Exception e) {
				Debug.Log (e);
			}
			Host.coroutines.Remove (this);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized]
		internal bool started;

		// Runs to its first yield at once.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var coroutine = new Coroutine (routine);
			Host.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}

		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add (new Host.Invocation { target = this, method = methodName, due = Host.time + time, repeat = -1 });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.invokes.Add (new Host.Invocation { target = this, method = methodName, due = Host.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Host.invokes.RemoveAll (invoke => invoke.target == this && invoke.method == methodName);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get; private set; }
		public int childCount => children.Count;

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform newParent)
		{
			parent?.children.Remove (this);
			// The local position is kept, whereas Unity's SetParent by default keeps the world
			// position instead.
			parent = newParent;
			newParent?.children.Add (this);
		}
	}

	public class RectTransform : Transform
	{
	}
}
