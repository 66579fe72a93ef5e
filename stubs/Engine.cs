// Stand-in for the Unity engine's player loop (not Unity itself): scenes registered by name and
// built in code, messages called by name as the engine calls them, coroutines and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const float frameTime = 1f / 60;
		public static readonly List<string> errors = new List<string> ();
		// Where Debug.Log writes: nowhere unless set.
		public static TextWriter log;
		static int frame;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static string pendingScene;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static bool loading;
		static float fixedTimeLeft;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int readyFrame;
			public float readyTime;
		}

		public static void RegisterScene (string name, Action build)
		{
			scenes [name] = build;
		}

		/// <summary>
		/// Unloads the current scene, builds the named one with all its fields set, then wakes its
		/// active components; Start follows before their first Update. An unknown name loads
		/// nothing and returns false.
		/// </summary>
		public static bool LoadScene (string name)
		{
			if (!scenes.ContainsKey (name)) {
				return false;
			}
			foreach (GameObject o in objects.ToArray ()) {
				Remove (o);
			}
			routines.Clear ();
			Application.loadedLevelName = name;
			loading = true;
			try {
				scenes [name] ();
			} finally {
				loading = false;
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				Refresh (b);
			}
			return true;
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt (seconds / frameTime); i++) {
				Step ();
			}
		}

		public static void Step ()
		{
			frame++;
			Input.NextFrame ();
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.alive && !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
			fixedTimeLeft += frameTime * Time.timeScale;
			while (Time.timeScale > 0 && fixedTimeLeft >= Time.fixedDeltaTime) {
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast ("FixedUpdate");
				foreach (Rigidbody body in objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Rigidbody> ()).Where (r => r != null)) {
					body.Move (Time.fixedDeltaTime);
				}
			}
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Broadcast ("Update");
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
				} else if (routines.Contains (r) && frame >= r.readyFrame && Time.time >= r.readyTime) {
					Advance (r);
				}
			}
			Broadcast ("LateUpdate");
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				LoadScene (scene);
			}
		}

		/// <summary>
		/// The physics' part: two objects touch, and each one's scripts hear of the other's collider.
		/// </summary>
		public static void Collide (GameObject a, GameObject b)
		{
			foreach ((GameObject self, GameObject other) in new [] { (a, b), (b, a) }) {
				Collider collider = other.GetComponent<Collider> ();
				if (collider != null) {
					foreach (MonoBehaviour m in self.GetComponents<MonoBehaviour> ()) {
						Send (m, "OnTriggerEnter", collider);
					}
				}
			}
		}

		/// <summary>
		/// The first active object of that name, else the first inactive one.
		/// </summary>
		public static GameObject Find (string name)
		{
			return objects.Where (o => o.name == name).OrderBy (o => !o.activeInHierarchy).FirstOrDefault ();
		}

		public static IEnumerable<GameObject> Objects ()
		{
			return objects.ToArray ();
		}

		static MonoBehaviour[] Behaviours ()
		{
			return objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		static void Broadcast (string message)
		{
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.alive && b.started) {
					Send (b, message);
				}
			}
		}

		internal static void Refresh (MonoBehaviour b)
		{
			if (loading) {
				return;
			}
			if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
				b.awoken = true;
				Send (b, "Awake");
			}
			bool live = b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
			if (live != b.alive) {
				b.alive = live;
				Send (b, live ? "OnEnable" : "OnDisable");
			}
		}

		internal static void Remove (GameObject o)
		{
			foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour> ()) {
				b.destroyed = true;
				Refresh (b);
				if (b.awoken) {
					Send (b, "OnDestroy");
				}
			}
			objects.Remove (o);
		}

		/// <summary>
		/// Calls a message by name, private ones too, as the engine does; what it throws is logged
		/// and kept in errors, and the frame goes on.
		/// </summary>
		internal static object Send (MonoBehaviour b, string name, params object[] args)
		{
			if (!methods.TryGetValue ((b.GetType (), name), out MethodInfo method)) {
				for (Type t = b.GetType (); method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
				}
				methods [(b.GetType (), name)] = method;
			}
			try {
				return method?.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
				return null;
			}
		}

		static void Report (Exception e)
		{
			errors.Add (e.ToString ());
			Console.Error.WriteLine ("error: " + e);
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			if (body != null) {
				Routine r = new Routine { owner = owner, body = body };
				routines.Add (r);
				Advance (r);
			}
			return new Coroutine ();
		}

		internal static void StopRoutine (IEnumerator body)
		{
			routines.RemoveAll (r => r.body == body);
		}

		static void Advance (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Report (e);
				more = false;
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			r.readyFrame = frame + 1;
			r.readyTime = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}
}
