// Stand-in for the game engine (UnityEngine), not the engine: scene objects, components, the frame
// loop and coroutines, with only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		private List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			Host.objects.Add (this);
		}

		/// <summary>
		/// Deactivating ends the coroutines of the object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value) {
				Host.routines.RemoveAll (r => r.owner.gameObject == this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Host.components.Add (component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.Where (o => o.activeSelf && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// No parents: position and localPosition are the same.
	/// </summary>
	public class Transform : Component {

		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class MonoBehaviour : Component {

		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs to the first yield at once; null waits a frame, WaitForSeconds waits scaled time.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Routine r = new Host.Routine { owner = this, body = routine };
			Host.routines.Add (r);
			Host.Step (r);
		}

		public static void print(object message)
		{
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Not the engine's API: what the host program uses to load a scene, run frames and see a quit.
	/// </summary>
	public static class Host {

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> components = new List<Component> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static bool reload;
		private static Action builder;
		private static int frame;
		public static bool quit;

		public static IList<GameObject> Objects { get { return objects.AsReadOnly (); } }

		/// <summary>
		/// Drops every object and coroutine and builds the scene anew; statics keep their values.
		/// </summary>
		public static void Load(Action build)
		{
			builder = build;
			objects.Clear ();
			components.Clear ();
			routines.Clear ();
			destroyed.Clear ();
			reload = false;
			build ();
		}

		/// <summary>
		/// One frame: Awake and Start for what is new, Update, coroutines, then destroys and reload.
		/// </summary>
		public static void Frame(float seconds, KeyCode[] keys = null, Touch[] touches = null)
		{
			frame++;
			Input.keys = keys ?? new KeyCode[0];
			Input.touches = touches ?? new Touch[0];
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = components.OfType<MonoBehaviour> ().ToArray ();
			foreach (MonoBehaviour s in scripts) {
				if (s.gameObject.activeSelf && !s.awoken) {
					s.awoken = true;
					Send (s, "Awake");
				}
			}
			foreach (MonoBehaviour s in scripts) {
				if (s.gameObject.activeSelf && s.awoken && !s.started) {
					s.started = true;
					Send (s, "Start");
				}
			}
			foreach (MonoBehaviour s in scripts) {
				if (s.gameObject.activeSelf && s.started) {
					Send (s, "Update");
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				if (routines.Contains (r) && r.frame < frame && Time.time >= r.until) {
					Step (r);
				}
			}
			foreach (GameObject o in destroyed) {
				o.SetActive (false);
				objects.Remove (o);
				components.RemoveAll (c => c.gameObject == o);
			}
			destroyed.Clear ();
			if (reload) {
				Load (builder);
			}
		}

		// Lifecycle methods are found by name, private ones too; an IEnumerator one runs as a coroutine.
		private static void Send(MonoBehaviour script, string method)
		{
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) {
				IEnumerator routine = m.Invoke (script, null) as IEnumerator;
				if (routine != null) {
					script.StartCoroutine (routine);
				}
			}
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			r.frame = frame;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
		}
	}
}
