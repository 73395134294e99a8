// Stand-in for the game engine (UnityEngine), not the engine: animation, audio, sprites and 2D
// physics are not rebuilt. Animator keeps its parameters, AudioSource writes a line of what it
// would play, and Raycast tests unit boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Animator : Component {

		public float speed = 1;
		private SortedDictionary<string, object> parameters = new SortedDictionary<string, object> ();

		public void SetBool(string id, bool value)
		{
			parameters[id] = value;
		}

		public bool GetBool(string id)
		{
			object value;
			return parameters.TryGetValue (id, out value) && (bool)value;
		}

		public void SetInteger(string id, int value)
		{
			parameters[id] = value;
		}

		public int GetInteger(string id)
		{
			object value;
			return parameters.TryGetValue (id, out value) ? (int)value : 0;
		}

		public override string ToString()
		{
			return "speed " + speed + string.Concat (parameters.Select (p => " " + p.Key + "=" + p.Value));
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		private void Say(string what)
		{
			Console.WriteLine ("[audio] " + name + ": " + what);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Say ("PlayOneShot " + clip.name + " " + volumeScale);
		}

		public void Play()
		{
			Say ("Play");
		}

		public void Stop()
		{
			Say ("Stop");
		}

		public void Pause()
		{
			Say ("Pause");
		}

		public void UnPause()
		{
			Say ("UnPause");
		}
	}

	public class SpriteRenderer : Component {

		public Color color = Color.white;
	}

	public class Collider : Component {
	}

	public class Collider2D : Component {
	}

	/// <summary>
	/// A box of unit size centred on the position plus offset.
	/// </summary>
	public class BoxCollider2D : Collider2D {

		public Vector2 offset;
	}

	public class Rigidbody2D : Component {
	}

	public struct RaycastHit2D {

		public Collider2D collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D {

		/// <summary>
		/// The nearest active box that the ray crosses within distance; a box the ray starts in is
		/// left out.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			RaycastHit2D hit = new RaycastHit2D ();
			foreach (BoxCollider2D box in Host.components.OfType<BoxCollider2D> ()) {
				float x = origin.x - box.transform.position.x - box.offset.x;
				float y = origin.y - box.transform.position.y - box.offset.y;
				float near = 0;
				float far = distance;
				bool inside = Mathf.Abs (x) <= 0.5f && Mathf.Abs (y) <= 0.5f;
				if (box.gameObject.activeSelf && !inside && Slab (x, direction.x, ref near, ref far) && Slab (y, direction.y, ref near, ref far)) {
					distance = near;
					hit.collider = box;
				}
			}
			return hit;
		}

		// Narrows near..far to where the ray is within half a unit of the box centre on one axis.
		private static bool Slab(float from, float direction, ref float near, ref float far)
		{
			if (direction == 0) {
				return Mathf.Abs (from) <= 0.5f;
			}
			float a = (-0.5f - from) / direction;
			float b = (0.5f - from) / direction;
			near = Math.Max (near, Math.Min (a, b));
			far = Math.Min (far, Math.Max (a, b));
			return near <= far;
		}
	}
}
