// A stand-in for the Unity engine, not the real one: only the members that the game's scripts
// and the start call. What a player would see or hear is printed as one line naming the object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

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

		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator * (float d, Vector2 a) { return a * d; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		// Unsigned, 0..180 degrees.
		public static float Angle (Vector2 from, Vector2 to)
		{
			float lengths = (float)Math.Sqrt ((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (lengths == 0)
				return 0;
			return (float)(Math.Acos (Mathf.Clamp ((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
		}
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
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp (t, 0, 1);
		}
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			return Math.Max (min, Math.Min (max, value));
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0, 1);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class Object
	{
		public string name;

		// Active objects of the loaded scene, and their components, of type T.
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.scene.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Engine.scene.Add (this);
			AddComponent<Transform> ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// Awake is not sent on adding here. Unity calls it at once on an active object; the start
		/// sends it itself.
		/// </summary>
		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			if (component is Transform)
				transform = (Transform)component;
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		// Calls the method of that name, public or not, on every MonoBehaviour of this object.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var behaviour in GetComponents<MonoBehaviour> ()) {
				var method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A method that no behaviour has is skipped silently here. With Unity's default
				// option, a missing receiver is reported as an error.
				if (method != null)
					method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new [] { value }, null);
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.scene.Where (o => o.activeSelf && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		Vector3 angles;

		// Read back in 0..360, as Unity does.
		public Vector3 eulerAngles {
			get { return new Vector3 (Repeat (angles.x), Repeat (angles.y), Repeat (angles.z)); }
			set { angles = value; }
		}

		/// <summary>
		/// Only the z angle counts here. Unity's up follows the full rotation.
		/// </summary>
		public Vector3 up {
			get {
				double z = angles.z * Math.PI / 180;
				return new Vector3 ((float)-Math.Sin (z), (float)Math.Cos (z), 0);
			}
		}

		public void Rotate (float x, float y, float z)
		{
			angles += new Vector3 (x, y, z);
		}

		static float Repeat (float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine up to its first yield; Engine.Frame resumes it once its wait has passed.
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (routine);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The engine's loop, driven by the start: the loaded scene and one frame step.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject> ();
		static List<KeyValuePair<IEnumerator, float>> waiting = new List<KeyValuePair<IEnumerator, float>> ();

		public static void Unload ()
		{
			scene.Clear ();
			waiting.Clear ();
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var active in scene.Where (o => o.activeSelf).ToArray ())
				active.SendMessage ("Update");
			foreach (var due in waiting.Where (w => w.Value <= Time.time).ToArray ()) {
				waiting.Remove (due);
				Resume (due.Key);
			}
		}

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				var wait = routine.Current as WaitForSeconds;
				waiting.Add (new KeyValuePair<IEnumerator, float> (routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
	}

	// Kept in memory while the process runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return saved.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key)
		{
			object value;
			return saved.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt (string key, int value)
		{
			saved [key] = value;
		}

		public static void SetString (string key, string value)
		{
			saved [key] = value;
		}

		public static void DeleteAll ()
		{
			saved.Clear ();
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open page: " + url);
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Component
	{
		public void SetTrigger (string name)
		{
			Console.WriteLine (this.name + ": " + name);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play ()
		{
			Console.WriteLine (name + ": play");
		}

		public void Stop ()
		{
			Console.WriteLine (name + ": stop");
		}
	}

	public class AudioSource : Component
	{
		public void Play ()
		{
			Console.WriteLine (name + ": play");
		}

		public void Stop ()
		{
			Console.WriteLine (name + ": stop");
		}
	}

	public class TrailRenderer : Component
	{
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class Collision2D
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public Color color;
	}

	public class Text : Component
	{
		public string text;
		public Color color;
	}
}
