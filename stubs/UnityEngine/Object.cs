// Stand-in for the engine's object model (UnityEngine): objects, game objects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool IsNull (Object o) { return o is null || o.destroyed; }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object u ? this == u : o == null && IsNull (this); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Host.Clone ((GameObject)original);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Awaken (clone);
			return clone;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Host.destroys.Add (new KeyValuePair<Object, float> (obj, Host.time + t)); }
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).keep = true; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool keep;
		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			if (c is Transform t) {
				t.position = transform.position;
				components[0] = transform = t;
				return t;
			}
			components.Add (c);
			if (!Host.building) Host.Wake (c);
			return c;
		}

		internal IEnumerable<Component> Live { get { return components.Where (c => !c.destroyed); } }
		public T GetComponent<T> () where T : class { return Live.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : class { return Live.OfType<T> ().ToArray (); }

		public void SendMessage (string method) { foreach (Component c in Live.ToList ()) Host.Call (c, method); }
		public void BroadcastMessage (string method)
		{
			SendMessage (method);
			foreach (Transform child in transform.children.ToList ()) child.gameObject.BroadcastMessage (method);
		}

		public static GameObject Find (string name) { return Host.objects.FirstOrDefault (o => !o.destroyed && o.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () where T : class { return gameObject.GetComponents<T> (); }
		public void BroadcastMessage (string method) { gameObject.BroadcastMessage (method); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// A child follows its parent's position; rotation and scale stay its own.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = p;
			}
		}
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
	}

	public sealed class RectTransform : Transform { }

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine { }

	public class WaitForEndOfFrame { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Host.Resume (this, routine);
			return new Coroutine ();
		}

		public static void print (object message) { Debug.Log (message); }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}
}
