/*
 * Loads the scene, then reads commands from standard input until input ends or Host.quit is set,
 * as Application.Quit does. Each line is split on whitespace and dispatched on its first word: it
 * can advance frames, inject a key or touch for one frame, invoke script methods by reflection,
 * create an object, or print the scene. A failing command, such as one with missing words or a bad
 * number, prints one error line and later commands still run. GameTest drives the game through Run
 * and Find in the same way.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: loads the scene, then runs typed commands, one a line, as frames, keys,
/// touches and the calls of clicks, animation events and trigger contacts.
/// </summary>
public static class Program {

	/// <summary>
	/// One frame is 1/30 s. For example, "wait 0.1" becomes Math.Round(0.1 / frame) = 3 frames.
	/// </summary>
	const float frame = 1f / 30;

	public static void Main()
	{
		Host.Load (Scene.Build);
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	public static void Run(string line)
	{
		// A null separator splits on any whitespace, and RemoveEmptyEntries drops the empty
		// pieces, so a blank line yields no words.
		string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return;
		}
		try {
			switch (w[0]) {
			case "wait":
				// The loop stops early if a frame sets quit. Host.Frame scales each frame by
				// timeScale, so at timeScale 0 frames still run but game time stands still.
				for (int i = (int)Math.Round (Number (w[1]) / frame); i > 0 && !Host.quit; i--) {
					Host.Frame (frame);
				}
				break;
			case "key":
				Host.Frame (frame, new[] { Enum.Parse<KeyCode> (w[1]) });
				break;
			case "touch":
				// Phase names must match TouchPhase exactly, such as Began. The tap count is 1
				// unless a fifth word gives it.
				Touch touch = new Touch { phase = Enum.Parse<TouchPhase> (w[1]), position = new Vector2 (Number (w[2]), Number (w[3])), tapCount = w.Length > 4 ? int.Parse (w[4]) : 1 };
				Host.Frame (frame, null, new[] { touch });
				break;
			case "call":
				Call (w[1], w[2], w.Skip (3).ToArray ());
				break;
			case "spawn":
				GameObject obj = new GameObject (w[1]);
				obj.transform.position = new Vector3 (Number (w[2]), Number (w[3]), 0);
				// Without a fourth word the tag stays "Untagged".
				obj.tag = w.Length > 4 ? w[4] : obj.tag;
				// The BoxCollider2D makes the object a target for Physics2D.Raycast.
				obj.AddComponent<BoxCollider2D> ();
				obj.AddComponent<Collider> ();
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("unknown command: " + w[0]);
				break;
			}
		} catch (Exception e) {
			// Errors from an invoked method come wrapped by reflection, so the inner message is
			// printed.
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
	}

	public static GameObject Find(string name)
	{
		return Host.Objects.FirstOrDefault (o => o.name == name);
	}

	/// <summary>
	/// Calls method on each script of the object that has it, public or not, static or not, with
	/// the arguments converted to its parameter types; an IEnumerator result runs as a coroutine.
	/// </summary>
	public static void Call(string objectName, string method, string[] args)
	{
		GameObject obj = Find (objectName);
		if (obj == null) {
			Console.WriteLine ("unknown object: " + objectName);
			return;
		}
		bool found = false;
		foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour> ()) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			if (m == null) {
				continue;
			}
			found = true;
			// Each extra word is ignored. Too few words make args[i] throw, which Run reports.
			object[] values = m.GetParameters ().Select ((p, i) => Convert (args[i], p.ParameterType)).ToArray ();
			IEnumerator routine = m.Invoke (m.IsStatic ? null : script, values) as IEnumerator;
			if (routine != null) {
				script.StartCoroutine (routine);
			}
		}
		if (!found) {
			Console.WriteLine ("unknown method: " + objectName + " " + method);
		}
	}

	// A Component parameter takes the component of that type on the object so named.
	static object Convert(string arg, Type type)
	{
		if (typeof(Component).IsAssignableFrom (type)) {
			GameObject obj = Find (arg);
			if (obj == null) {
				throw new ArgumentException ("unknown object: " + arg);
			}
			// First throws if the named object has no component of that type.
			return obj.GetComponents<Component> ().First (type.IsInstanceOfType);
		}
		// With the invariant culture, "0.5" always parses as one half.
		return System.Convert.ChangeType (arg, type, CultureInfo.InvariantCulture);
	}

	static float Number(string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		foreach (GameObject obj in Host.Objects.Where (o => o.activeSelf)) {
			string line = obj.name + " at " + obj.transform.position + " scale " + obj.transform.localScale;
			foreach (Component c in obj.GetComponents<Component> ()) {
				if (c is Text) {
					line += " text \"" + ((Text)c).text + "\" " + ((Text)c).color;
				} else if (c is SpriteRenderer) {
					line += " colour " + ((SpriteRenderer)c).color;
				} else if (c is Animator) {
					line += " animator " + c;
				}
			}
			Console.WriteLine (line);
		}
		// PlayerPrefs values fall back to the given default when the key was never saved.
		Console.WriteLine ("timeScale " + Time.timeScale + ", speed " + gameInfo.speed + ", saved best " + PlayerPrefs.GetInt ("best", 0)
			+ ", score " + PlayerPrefs.GetInt ("score", 0) + ", firstTime " + PlayerPrefs.GetString ("firstTime", "false"));
	}
}
