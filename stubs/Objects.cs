// Stand-in for the Unity engine's object model (not Unity itself): game objects, components,
// behaviours and transforms, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Destruction here happens at once, within the call: the component is removed and
		/// OnDestroy is sent immediately, unlike Unity, which delays the actual destruction until
		/// after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
				if (c is MonoBehaviour b) {
					b.destroyed = true;
					Engine.Refresh (b);
					Engine.Send (b, "OnDestroy");
				}
			} else if (obj is GameObject go) {
				Engine.Remove (go);
			}
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			return gameObject.GetComponentsInChildren<T> (false);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				if (this is MonoBehaviour b) {
					Engine.Refresh (b);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, alive, started, destroyed;
		readonly Dictionary<string, int> cancels = new Dictionary<string, int> ();

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartRoutine (this, routine);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Engine.Send (this, methodName));
		}

		public void StopCoroutine (IEnumerator routine)
		{
			Engine.StopRoutine (routine);
		}

		public void Invoke (string methodName, float time)
		{
			cancels.TryGetValue (methodName, out int cancelsBefore);
			StartCoroutine (InvokeLater (methodName, time, cancelsBefore));
		}

		public void CancelInvoke (string methodName)
		{
			cancels.TryGetValue (methodName, out int count);
			cancels [methodName] = count + 1;
		}

		// An invoke runs only if its method's invokes were not cancelled since it was made.
		IEnumerator InvokeLater (string methodName, float time, int cancelsBefore)
		{
			yield return new WaitForSeconds (time);
			cancels.TryGetValue (methodName, out int count);
			if (count == cancelsBefore) {
				Engine.Send (this, methodName);
			}
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public string tag { get; set; } = "Untagged";

		public Transform transform { get; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			if (component is MonoBehaviour b) {
				Engine.Refresh (b);
			}
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : class
		{
			if (!includeInactive && !activeInHierarchy) {
				return new T[0];
			}
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> (includeInactive))).ToArray ();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour> (true)) {
				Engine.Refresh (b);
			}
		}

		public void SendMessage (string methodName)
		{
			// A method name that no behaviour has is ignored here, unlike Unity, whose SendMessage
			// by default logs an error when there is no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				Engine.Send (b, methodName);
			}
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty result here, unlike Unity, which throws.
			return Engine.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	/// <summary>
	/// Position, scale and parent; rotation is not modelled, so forward and up are the world axes.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			// The parent's scale is not applied here, unlike Unity, where the parent's scale and
			// rotation both transform the local position.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward { get { return Vector3.forward; } }

		public Vector3 up { get { return Vector3.up; } }

		public void Translate (Vector3 translation)
		{
			localPosition += translation;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Art is not shipped: every asset loads as a blank placeholder with the asked name.
		/// </summary>
		public static T Load<T> (string path) where T : Object, new()
		{
			return string.IsNullOrEmpty (path) ? null : new T { name = path };
		}

		public static Object[] FindObjectsOfTypeAll (Type type)
		{
			Component[] found = Engine.objects.SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
			Array result = Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return (Object[])result;
		}
	}
}
