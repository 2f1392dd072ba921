// Stand-in for Unity's player loop: runs the scene as Unity would. Start wakes every component
// (Awake), and each behaviour gets Start before its first Update. A frame: Update on active
// behaviours, coroutines whose wait is over resume, due Invokes run, then the frame's end: the web
// requests started so far have their replies, WaitForEndOfFrame resumes, Destroy takes effect. Game
// time moves only by frames, in fixed steps, so replies never come late in game time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Host
	{
		const float step = 0.05f;
		internal static float time;
		internal static bool started;
		public static bool quit;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<Task> requests = new List<Task> ();
		internal static readonly List<Object> destroyed = new List<Object> ();
		internal static readonly HashSet<string> keys = new HashSet<string> ();

		public static IReadOnlyList<GameObject> Objects => objects;

		// True while a coroutine waits for a web reply.
		static bool Waiting => coroutines.Exists (coroutine => coroutine.current is WWW);

		// Unloads the scene and forgets the saved prefs, as a fresh start of the player.
		public static void Reset ()
		{
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			requests.Clear ();
			destroyed.Clear ();
			keys.Clear ();
			time = 0;
			started = quit = false;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll ();
		}

		public static void Start ()
		{
			started = true;
			foreach (var behaviour in behaviours.ToArray ())
				Call (behaviour, "Awake");
		}

		// A key press lasts the next frame.
		public static void Press (string key)
		{
			keys.Add (key);
		}

		public static void Frame ()
		{
			foreach (var behaviour in behaviours.ToArray ())
				if (!behaviour.started && behaviour.isActiveAndEnabled) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			foreach (var behaviour in behaviours.ToArray ())
				if (behaviour.isActiveAndEnabled && behaviours.Contains (behaviour))
					Call (behaviour, "Update");
			foreach (var coroutine in coroutines.ToArray ())
				if (coroutine.current == null || coroutine.current is WWW www && www.isDone)
					coroutine.Step ();
			foreach (var invoke in invokes.Where (invoke => invoke.due <= time).ToArray ())
				if (invokes.Contains (invoke)) {
					if (invoke.repeat < 0)
						invokes.Remove (invoke);
					else
						invoke.due += invoke.repeat;
					Call (invoke.target, invoke.method);
				}
			Task.WaitAll (requests.ToArray (), TimeSpan.FromSeconds (30));
			requests.Clear ();
			foreach (var coroutine in coroutines.Where (coroutine => coroutine.current is WaitForEndOfFrame).ToArray ())
				coroutine.Step ();
			foreach (var obj in destroyed)
				if (obj is GameObject gameObject)
					Remove (gameObject);
			destroyed.Clear ();
			keys.Clear ();
			time += step * Time.timeScale;
		}

		// Runs frames until no coroutine waits for a web reply (at least one frame).
		public static void Settle ()
		{
			int frames = 0;
			do
				Frame ();
			while (Waiting && ++frames < 1000);
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / step); i++)
				Frame ();
		}

		static void Remove (GameObject gameObject)
		{
			gameObject.transform.SetParent (null);
			objects.Remove (gameObject);
			foreach (var component in gameObject.components)
				if (component is MonoBehaviour behaviour) {
					behaviours.Remove (behaviour);
					invokes.RemoveAll (invoke => invoke.target == behaviour);
				}
			while (gameObject.transform.childCount > 0)
				Remove (gameObject.transform.GetChild (0).gameObject);
		}

		// Calls a method by name, private ones too, taking the parameterless one where a name has two.
		// An exception is logged, as Unity logs it, and the loop goes on.
		internal static void Call (MonoBehaviour target, string method)
		{
			for (var type = target.GetType (); type != null; type = type.BaseType) {
				var found = type.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (found == null)
					continue;
				try {
					found.Invoke (target, null);
				} catch (TargetInvocationException e) {
					Debug.Log (e.InnerException);
				}
				return;
			}
		}

		internal static Camera MainCamera ()
		{
			foreach (var gameObject in objects)
				if (gameObject.activeInHierarchy && gameObject.GetComponent<Camera> () != null)
					return gameObject.GetComponent<Camera> ();
			return null;
		}
	}
}
