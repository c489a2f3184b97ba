// Stand-in for the Unity engine (not the engine itself): objects, game objects, components and
// transforms, with only the members that the scripts call. No rendering, no physics simulation.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only a GameObject can be cloned here, because a component passed in fails the cast. Unity
	/// also accepts a component and clones the object it sits on.
	/// </summary>
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool alive = a || b;
			return !alive || ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return this == o as Object; }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Gives only the name here, while Unity's ToString adds the object's type in parentheses
		/// after it.
		/// </summary>
		public override string ToString () { return name; }

		public static void Destroy (Object obj) { Engine.Remove (obj); }
		public static void Destroy (Object obj, float t) { Engine.later.Add ((obj, Time.time + t)); }

		// A copy of a game object with its children and components, active in the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The clone is always switched on here, even when the original is inactive; Unity
			// gives the clone the original's active state.
			copy.active = true;
			Engine.WakeTree (copy);
			return copy;
		}

		static GameObject Copy (GameObject source, Transform parent)
		{
			GameObject go = new GameObject (source.name);
			go.tag = source.tag;
			go.active = source.active;
			Transform from = source.transform, to = go.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			to.Link (parent);
			foreach (Component c in source.components.Skip (1))
			{
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = go;
				k.awake = k.started = false;
				go.components.Add (k);
			}
			foreach (Transform child in from.children) Copy (child.gameObject, to);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SetActive (bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Engine.WakeTree (this);
			else Engine.routines.RemoveAll (r => !r.owner.gameObject.activeInHierarchy);
		}

		public static GameObject Find (string name)
		{
			// Only the exact name is matched here, while Unity also reads a name containing
			// slashes as a path down the hierarchy.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<T> found = new List<T> ();
			Collect (found, includeInactive);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found, bool includeInactive)
		{
			if (!active && !includeInactive) return;
			found.AddRange (components.OfType<T> ());
			foreach (Transform t in transform.children) t.gameObject.Collect (found, includeInactive);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (!Engine.building && activeInHierarchy) Engine.Wake (c);
			return c;
		}

		// Calls the named method, public or not, on each component that has it.
		public void SendMessage (string method, object value = null)
		{
			foreach (Component c in components.ToArray ()) Engine.Call (c, method, value);
		}
	}

	public class Component : Object
	{
		internal bool awake, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentsInChildren<T> (includeInactive); }
		public void SendMessage (string method, object value = null) { gameObject.SendMessage (method, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string method, float time) { Engine.invokes.Add ((this, method, Time.time + time)); }

		public void StartCoroutine (string method)
		{
			Engine.Routine r = new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Call (this, method, null) };
			Engine.routines.Add (r);
			Engine.Step (r);
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		Transform mParent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the place in the world.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Link (value);
				position = p;
				rotation = r;
			}
		}

		internal void Link (Transform value)
		{
			if (mParent != null) mParent.children.Remove (this);
			mParent = value;
			if (value != null) value.children.Add (this);
		}

		public Vector3 position
		{
			// World position here leaves out the parent's scale, so a scaled parent does not
			// stretch its children's offsets as it does in Unity.
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse (mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse (mParent.rotation) * value; }
		}

		public Vector3 eulerAngles { set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler (value); } }

		public void Translate (Vector3 v) { Translate (v, Space.Self); }
		public void Translate (Vector3 v, Space relativeTo) { position += relativeTo == Space.Self ? rotation * v : v; }

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
