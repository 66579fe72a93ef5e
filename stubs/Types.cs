// Stand-in for the Unity engine's value types, services and built-in components (not Unity
// itself), with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static Vector2 right { get { return new Vector2 (1, 0); } }

		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }

		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }

		public static Vector2 operator * (float d, Vector2 a) { return a * d; }

		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		/// <summary>
		/// Approximate, as in the engine: equal within 0.00001.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }

		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals (object other) { return other is Vector3 v && this == v; }

		/// <summary>
		/// Every vector hashes to 0 here, unlike Unity, which hashes from the components; with the
		/// approximate == this keeps equal vectors in one bucket.
		/// </summary>
		public override int GetHashCode () { return 0; }

		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			return a + (b - a) * t;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget / distance * maxDistanceDelta;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// new Quaternion() is all zeros here, unlike Unity's identity, whose w is 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Rect
	{
	}

	public static class Mathf
	{
		/// <summary>
		/// Halves go to the even number, as in the engine.
		/// </summary>
		public static int RoundToInt (float f) { return (int)Math.Round (f, MidpointRounding.ToEven); }

		public static float Abs (float f) { return Math.Abs (f); }

		public static float Sign (float f) { return f >= 0 ? 1 : -1; }

		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		/// <summary>
		/// From min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeScale { get; set; } = 1;

		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.log?.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Nothing is written to disk here, unlike Unity, which keeps the values between runs of
		/// the app.
		/// </summary>
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }

		public static void SetInt (string key, int value) { values [key] = value; }

		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : string.Empty; }

		public static void SetString (string key, string value) { values [key] = value; }

		public static void DeleteAll () { values.Clear (); }

		/// <summary>
		/// Stand-in call: every saved key with its value.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, object>> All () { return values.ToArray (); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position { get; set; }

		public TouchPhase phase { get; set; }

		public int tapCount { get; set; }
	}

	public static class Input
	{
		static readonly Queue<Touch[]> frames = new Queue<Touch[]> ();

		public static Touch[] touches { get; private set; } = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) { return touches [index]; }

		/// <summary>
		/// Always false here, unlike Unity, which reports a key pressed this frame.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return false; }

		/// <summary>
		/// Stand-in call for the host: the touches of the coming frames, one array a frame.
		/// </summary>
		public static void QueueTouches (IEnumerable<Touch[]> comingFrames)
		{
			foreach (Touch[] f in comingFrames) {
				frames.Enqueue (f);
			}
		}

		internal static void NextFrame ()
		{
			touches = frames.Count > 0 ? frames.Dequeue () : new Touch[0];
		}
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Settable here, by the host or a test, for the device's network.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// The scene loads at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) { Engine.pendingScene = name; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		public bool useGravity { get; set; } = true;

		public Quaternion rotation { get; set; }

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>
		/// No collision detection: a fixed step moves the body by its velocity, and gravity pulls the
		/// velocity down.
		/// </summary>
		internal void Move (float step)
		{
			if (useGravity) {
				velocity += new Vector3 (0, -9.81f, 0) * step;
			}
			position += velocity * step;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();

		/// <summary>
		/// Stand-in for the running clip's root motion: set by the scene, in units a second.
		/// </summary>
		public Vector3 rootVelocity;

		public bool applyRootMotion { get; set; }

		public Avatar avatar { get; set; }

		public Quaternion rootRotation { get { return Quaternion.identity; } }

		public Vector3 deltaPosition { get { return rootVelocity * Time.deltaTime; } }

		public void SetBool (string name, bool value) { parameters [name] = value; }

		public bool GetBool (string name) { return parameters.TryGetValue (name, out object v) && (bool)v; }

		/// <summary>
		/// Stand-in for the controller's clip events, set by the scene: when the float parameter
		/// takes the value, that clip plays for its length, then its event message is sent.
		/// </summary>
		public string eventParameter, eventMessage;
		public float eventValue, eventClipLength;

		public void SetFloat (string name, float value)
		{
			parameters [name] = value;
			if (name == eventParameter && value == eventValue) {
				gameObject.GetComponent<MonoBehaviour> ().StartCoroutine (PlayEventClip ());
			}
		}

		IEnumerator PlayEventClip ()
		{
			yield return new WaitForSeconds (eventClipLength);
			gameObject.SendMessage (eventMessage);
		}

		public float GetFloat (string name) { return parameters.TryGetValue (name, out object v) ? (float)v : 0; }
	}

	public class Renderer : Component
	{
		Material rendererMaterial;

		public bool enabled { get; set; } = true;

		public Material material { get { return rendererMaterial ?? (rendererMaterial = new Material ()); } }

		/// <summary>
		/// Only enabled and active count here, unlike Unity, where isVisible also needs some camera
		/// to see the renderer.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Avatar : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip clip, float volumeScale) { isPlaying = true; }

		/// <summary>
		/// Nothing stops on its own here: isPlaying stays true until Pause, unlike Unity, where it
		/// turns false once a non-looping clip has finished.
		/// </summary>
		public void Play () { isPlaying = true; }

		public void Pause () { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying never turns false again here, unlike Unity, where it does once a non-looping
		/// system has finished.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = string.Empty;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class Leaderboard
	{
	}
}
