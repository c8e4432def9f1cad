// Stand-in for the Unity engine's objects, components and maths (namespace UnityEngine), written for this
// project: only what the game's scripts, the example and the tests call. Nothing is rendered or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public bool activeSelf = true;

		// Made while a scene is built, it belongs to the loaded scene.
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public AudioSource audio => GetComponent<AudioSource> ();
		public Camera camera => GetComponent<Camera> ();

		/// <summary>
		/// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Awake is not called here, unlike Unity, which calls it before AddComponent returns on an
		/// active object. Only Engine.Load calls it, after a scene build.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public static GameObject Find (string name) => Engine.objects.Find (o => o.activeSelf && o.name == name);

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (Component component in components.ToArray ())
				received |= Engine.Call (component, methodName);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Time.time + time));
	}

	// No parenting: every transform is its own root.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;
		public Transform root => this;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Light : Behaviour { }

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		// Seconds into the clip; the engine advances it each frame while playing, and Play starts it again from 0.
		public float time;

		public void Play ()
		{
			isPlaying = true;
			time = 0f;
		}

		public void Pause () => isPlaying = false;
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which plays the clip once through the source.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { }
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Color color;
	}

	public class Texture2D : Object
	{
		/// <summary>
		/// Width and height are ignored and not kept, unlike Unity's Texture2D, which stores and
		/// reports them.
		/// </summary>
		public Texture2D (int width, int height) { }
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState (), active = new GUIStyleState ();
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
	}

	public enum FontStyle { Normal, Bold }

	/// <summary>
	/// Only two keys, numbered 0 and 1, unlike Unity's KeyCode, where C is 99 and Escape is 27.
	/// </summary>
	public enum KeyCode { C, Escape }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1f, 1f, 1f, 1f);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString () => $"({x:F0}, {y:F0}, {width:F0}, {height:F0})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0f, 0f, 0f, 1f);

		static Quaternion Turn (float x, float y, float z, float degrees)
		{
			float half = degrees * Mathf.Deg2Rad / 2f, sin = MathF.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, MathF.Cos (half));
		}

		// Turns round z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => Turn (0f, 1f, 0f, y) * Turn (1f, 0f, 0f, x) * Turn (0f, 0f, 1f, z);

		public Vector3 eulerAngles => new Vector3 (
			Degrees (MathF.Asin (Math.Clamp (2f * (w * x - y * z), -1f, 1f))),
			Degrees (MathF.Atan2 (2f * (x * z + w * y), 1f - 2f * (x * x + y * y))),
			Degrees (MathF.Atan2 (2f * (x * y + w * z), 1f - 2f * (x * x + z * z))));

		static float Degrees (float radians) => (radians * Mathf.Rad2Deg + 360f) % 360f;

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3 (q.x, q.y, q.z), turned = Vector3.Cross (axis, v);
			return v + turned * (2f * q.w) + Vector3.Cross (axis, turned) * 2f;
		}

		// Straight between the two, the shorter way round, then back to unit length.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp (t, 0f, 1f);
			float side = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -t : t;
			Quaternion q = new Quaternion (a.x + (b.x * side - a.x * t), a.y + (b.y * side - a.y * t), a.z + (b.z * side - a.z * t), a.w + (b.w * side - a.w * t));
			float length = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class Physics
	{
		// This stand-in has no colliders, so a ray hits nothing.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			return false;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f, Rad2Deg = 180f / MathF.PI;
		public static int Min (int a, int b) => Math.Min (a, b);
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float MoveTowards (float current, float target, float maxDelta) => Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;

		// A critically damped spring over this frame's deltaTime, taking the shorter way round the circle.
		public static float SmoothDampAngle (float current, float target, ref float currentVelocity, float smoothTime)
		{
			float delta = ((target - current) % 360f + 540f) % 360f - 180f;
			float omega = 2f / smoothTime, step = omega * Time.deltaTime;
			float decay = 1f / (1f + step + 0.48f * step * step + 0.235f * step * step * step);
			float change = (currentVelocity - omega * delta) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * change) * decay;
			return current + delta + (change - delta) * decay;
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogWarning (object message) => Console.WriteLine ("Warning: " + message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}
}
