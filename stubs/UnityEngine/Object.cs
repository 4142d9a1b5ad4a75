// Stand-in for Unity's objects and components: only what the game's scripts call. The host
// loop that runs them is in Host.cs.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate (Object original)
		{
			GameObject g = original as GameObject;
			if (g == null)
				return original;
			GameObject copy = GameObject.Copy (g, null);
			copy.name = g.name + "(Clone)";
			copy.Awake ();
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep, asset, destroyed;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			Host.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			if (c is MonoBehaviour)
				Host.Call (c, "Awake");
			return c;
		}

		void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ())
				Host.Call (c, methodName);
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ())
				Host.Call (c, methodName, value);
		}

		// Unity's Instantiate: the same kinds of components with the same field values, and children.
		internal static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject g = new GameObject (original.name);
			g.active = original.active;
			g.transform.parent = parent;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localScale = original.transform.localScale;
			g.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components.GetRange (1, original.components.Count - 1))
				g.Attach (c.Copy ());
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, g.transform);
			return g;
		}

		internal void Awake ()
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Host.Call (c, "Awake");
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Awake ();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return owner.GetComponentInChildren<T> ();
		}

		public void SendMessage (string methodName)
		{
			owner.SendMessage (methodName);
		}

		public void SendMessage (string methodName, object value)
		{
			owner.SendMessage (methodName, value);
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localScale = Vector3.one;
		Vector3 angles;

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Unity keeps each angle within 0 to 360.
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		static float Wrap (float a)
		{
			a %= 360f;
			return a < 0 ? a + 360f : a;
		}

		// The world position stays as it was, as Unity's does.
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Transform FindChild (string name)
		{
			return children.Find (t => t.name == name);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int wakeFrame;
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs to the first yield at once; the rest runs in later frames (Host.Frame).
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Host.Step (c))
				Host.routines.Add (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = Host.Method (GetType (), methodName, 0);
			return StartCoroutine ((IEnumerator)Host.Invoke (m, this, new object[0]));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.invokes.Add (new Host.Invocation { owner = this, method = methodName, due = Host.now + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			foreach (Host.Invocation i in Host.invokes)
				if (i.owner == this && i.method == methodName)
					i.cancelled = true;
			Host.invokes.RemoveAll (i => i.cancelled);
		}
	}
}
