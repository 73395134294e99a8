// Stand-in for the game engine (UnityEngine), not the engine: values, time, input, saved keys and
// the application, with only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right { get { return new Vector2 (1, 0); } }

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public override string ToString()
		{
			return FormattableString.Invariant ($"({x:F1}, {y:F1})");
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return FormattableString.Invariant ($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Color {

		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color blue { get { return new Color (0, 0, 1, 1); } }
		public static Color yellow { get { return new Color (1, 1, 0, 1); } }

		public override string ToString()
		{
			return FormattableString.Invariant ($"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})");
		}
	}

	public static class Mathf {

		public static float Abs(float f)
		{
			return Math.Abs (f);
		}
	}

	/// <summary>
	/// deltaTime and time follow timeScale, so timeScale 0 halts them.
	/// </summary>
	public static class Time {

		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Space, UpArrow, DownArrow, R, Escape, A, S }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {

		public TouchPhase phase;
		public Vector2 position;
		public int tapCount;
	}

	/// <summary>
	/// The keys pressed and the touches of this frame, handed in by Host.Frame.
	/// </summary>
	public static class Input {

		internal static KeyCode[] keys = new KeyCode[0];
		internal static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains (key);
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	/// <summary>
	/// Keys in memory and in a plain text file in the working directory, one key=value a line.
	/// </summary>
	public static class PlayerPrefs {

		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, string> keys;

		private static Dictionary<string, string> Keys()
		{
			if (keys == null) {
				keys = new Dictionary<string, string> ();
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file)) {
						int i = line.IndexOf ('=');
						keys[line.Substring (0, i)] = line.Substring (i + 1);
					}
				}
			}
			return keys;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return int.Parse (GetString (key, defaultValue.ToString ()));
		}

		public static void SetInt(string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Keys ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Keys ()[key] = value;
			File.WriteAllLines (file, keys.Select (k => k.Key + "=" + k.Value));
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum RuntimePlatform { Android, IPhonePlayer }

	/// <summary>
	/// The store and the device are not here: OpenURL and Quit write one line of what they would do.
	/// </summary>
	public static class Application {

		/// <summary>
		/// The device is not here: the game runs as Android unless a test sets another platform.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static int loadedLevel { get { return 0; } }

		public static NetworkReachability internetReachability {
			get { return NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		/// <summary>
		/// The scene reloads at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Host.reload = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine ("[url] " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
			Console.WriteLine ("[quit]");
		}
	}

	public static class Debug {

		public static void LogWarning(object message)
		{
			Console.WriteLine (message);
		}
	}
}
