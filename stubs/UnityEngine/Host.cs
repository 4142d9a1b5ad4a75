// Stand-in for Unity's player loop, scene loading, input, time, resources and player prefs.
// Unity itself is a host program and is not rebuilt: Host is what the example (or a test) drives
// in its place, to build scenes, run frames and move the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float rate;
			internal bool cancelled;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		static Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		internal static double now;
		internal static int frame;
		internal static string pendingLevel;
		internal static Vector3 mouse;
		internal static bool held, pressedNow, releasedNow;
		internal static KeyCode keyNow;
		static GameObject pressed, hovered;

		public static float frameLength = 0.02f;
		// Builds the named scene's objects; Application.LoadLevel calls it.
		public static Action<string> buildScene = name => { };
		// Where the stand-in prints what is played, loaded, opened and quit.
		public static Action<string> print = Console.WriteLine;
		public static bool quit;
		public static string level;

		// A fresh engine: no objects, time 0; then the first scene.
		public static void Start (string scene)
		{
			objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			now = 0;
			frame = 0;
			quit = false;
			pressed = hovered = null;
			held = pressedNow = releasedNow = false;
			pendingLevel = scene;
			Load ();
		}

		// What Resources.Load finds; a GameObject registered here is a prefab, not in the scene.
		public static void Register (string path, Object asset)
		{
			GameObject g = asset as GameObject;
			if (g != null) {
				g.asset = true;
				objects.Remove (g);
			}
			resources [path] = asset;
		}

		internal static Object Load (string path)
		{
			Object asset;
			resources.TryGetValue (path, out asset);
			return asset;
		}

		public static IEnumerable<GameObject> Objects ()
		{
			return objects.FindAll (g => g.activeInHierarchy);
		}

		public static void MoveMouse (Vector3 screenPoint)
		{
			mouse = screenPoint;
		}

		public static void MouseDown ()
		{
			held = pressedNow = true;
		}

		public static void MouseUp ()
		{
			held = false;
			releasedNow = true;
		}

		public static void PressKey (KeyCode key)
		{
			keyNow = key;
		}

		// Runs frames until the given simulated time has passed (one frame at least).
		public static void Wait (float seconds)
		{
			double end = now + seconds - frameLength / 2;
			do
				Frame ();
			while (now < end && !quit);
		}

		// One frame: mouse messages, Start where due, Update, due invokes and coroutines, a pending
		// level load; then time moves on.
		public static void Frame ()
		{
			SendMouseMessages ();
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.gameObject.activeInHierarchy && b.enabled)
					Call (b, "Update");
			foreach (Invocation i in invokes.ToArray ())
				while (!i.cancelled && i.due <= now + 1e-6) {
					i.due += i.rate;
					Call (i.owner, i.method);
				}
			foreach (Coroutine c in routines.ToArray ())
				if (frame >= c.wakeFrame && now + 1e-6 >= c.wakeAt && routines.Contains (c) && !Step (c))
					routines.Remove (c);
			if (pendingLevel != null)
				Load ();
			pressedNow = releasedNow = false;
			keyNow = KeyCode.None;
			now += frameLength;
			frame++;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject g in objects.ToArray ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray ())
						if (c is MonoBehaviour)
							list.Add ((MonoBehaviour)c);
			return list;
		}

		// Unity's mouse messages: the object first on the camera's ray is the one under the cursor.
		static void SendMouseMessages ()
		{
			GameObject under = null;
			RaycastHit hit;
			Camera camera = Camera.main;
			if (camera != null && Physics.Raycast (camera.ScreenPointToRay (mouse), out hit))
				under = hit.collider.gameObject;
			if (under != hovered) {
				if (hovered != null)
					hovered.SendMessage ("OnMouseExit");
				hovered = under;
				if (under != null)
					under.SendMessage ("OnMouseEnter");
			}
			if (pressedNow) {
				pressed = under;
				if (under != null)
					under.SendMessage ("OnMouseDown");
			} else if (held && pressed != null && !pressed.destroyed)
				pressed.SendMessage ("OnMouseDrag");
			if (releasedNow && pressed != null) {
				if (!pressed.destroyed)
					pressed.SendMessage ("OnMouseUp");
				pressed = null;
			}
		}

		// Everything not kept with DontDestroyOnLoad goes, with its coroutines and invokes; then the
		// host builds the scene.
		static void Load ()
		{
			level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray ())
				if (!Kept (g)) {
					g.destroyed = true;
					objects.Remove (g);
				}
			routines.RemoveAll (c => c.owner.gameObject.destroyed);
			invokes.RemoveAll (i => i.owner.gameObject.destroyed);
			hovered = null;
			print ("[level] " + level);
			buildScene (level);
		}

		static bool Kept (GameObject g)
		{
			return g.keep || (g.transform.parent != null && Kept (g.transform.parent.gameObject));
		}

		// Moves a coroutine on to its next yield; false once it has ended or thrown (printed).
		internal static bool Step (Coroutine c)
		{
			try {
				if (!c.routine.MoveNext ())
					return false;
			} catch (Exception e) {
				print ("[exception] " + e.Message);
				return false;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.wakeAt = now + (wait != null ? wait.seconds : 0);
			c.wakeFrame = frame + 1;
			return true;
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		internal static MethodInfo Method (Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue (key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length == parameters)
						found = m;
			return methods [key] = found;
		}

		internal static object Invoke (MethodInfo m, object target, object[] args)
		{
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		// Calls the method, private ones too, if this behaviour has it; a coroutine method is started.
		// An exception that leaves it is printed, as Unity's console would, and the frame goes on.
		internal static void Call (Component c, string name, params object[] args)
		{
			if (!(c is MonoBehaviour))
				return;
			MethodInfo m = Method (c.GetType (), name, args.Length);
			if (m == null)
				return;
			object result;
			try {
				result = Invoke (m, c, args);
			} catch (Exception e) {
				print ("[exception] " + e.Message);
				return;
			}
			if (result is IEnumerator)
				((MonoBehaviour)c).StartCoroutine ((IEnumerator)result);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mouse; } }

		public static bool GetKeyDown (KeyCode key)
		{
			return Host.keyNow == key;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && Host.pressedNow;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Host.now; } }
		public static float deltaTime { get { return Host.frameLength; } }
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			Host.pendingLevel = name;
		}

		public static void Quit ()
		{
			Host.print ("[quit]");
			Host.quit = true;
		}

		public static void OpenURL (string url)
		{
			Host.print ("[open] " + url);
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			return Host.Load (path);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object v;
			return values.TryGetValue (key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt (string key, int defaultValue) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue) { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }

		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}
}
