// Stand-in for the Unity engine's player loop and services (namespace UnityEngine), written for this project:
// the example and the tests register the scenes, feed the input and run the frames that Unity would run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<string> drawn = new List<string> ();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static int? pendingLevel;
		public static bool quit;

		public static void AddScene (string name, Action build) => scenes.Add ((name, build));

		public static void Load (int index)
		{
			objects.Clear ();
			invokes.Clear ();
			Application.loadedLevel = index;
			scenes[index].build ();
			foreach (GameObject gameObject in objects.ToArray ())
				foreach (Component component in gameObject.components.ToArray ())
					Call (component, "Awake");
		}

		public static void Frame ()
		{
			foreach (MonoBehaviour behaviour in Running ())
				if (!behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Running ())
				Call (behaviour, "Update");
			Time.time += Time.deltaTime;
			foreach (AudioSource source in objects.SelectMany (o => o.components).OfType<AudioSource> ().Where (s => s.isPlaying))
				source.time += Time.unscaledDeltaTime;
			foreach (var invoke in invokes.Where (i => i.time <= Time.time).ToArray ()) {
				invokes.Remove (invoke);
				Call (invoke.target, invoke.method);
			}
			if (Input.tap != null)
				DrawGUI (false);
			DrawGUI (true);
			Input.tap = null;
			Input.key = null;
			int? level = pendingLevel;
			pendingLevel = null;
			if (level != null)
				Load (level.Value);
		}

		// The enabled behaviours of the active objects, as they are now.
		static MonoBehaviour[] Running () => objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToArray ();

		// The event pass, where a tap can press a button, or the repaint pass, whose drawing is kept.
		static void DrawGUI (bool repaint)
		{
			Event.current.type = repaint ? EventType.Repaint : EventType.MouseDown;
			if (repaint)
				drawn.Clear ();
			foreach (MonoBehaviour behaviour in Running ())
				Call (behaviour, "OnGUI");
		}

		// Calls the method of that name without parameters, private or inherited, as Unity's messages do.
		internal static bool Call (object target, string method)
		{
			for (Type type = target.GetType (); type != null; type = type.BaseType) {
				MethodInfo info = type.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (info != null) {
					info.Invoke (target, null);
					return true;
				}
			}
			return false;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// The scene changes at the end of the frame.
		public static void LoadLevel (int index) => Engine.pendingLevel = index;
		public static void LoadLevel (string name) => LoadLevel (Engine.scenes.FindIndex (s => s.name == name));
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);

		public static void Quit ()
		{
			Console.WriteLine ("Quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f, time;
		// Every frame lasts 0.02 s; deltaTime is that scaled by timeScale.
		public static float unscaledDeltaTime => 0.02f;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Screen
	{
		public static int width, height, sleepTimeout;
	}

	public static class Input
	{
		public static KeyCode? key;
		public static Vector3? tap;
		public static bool held;
		public static Vector3 mousePosition;
		public static bool GetKeyDown (KeyCode code) => key == code;
		public static bool GetMouseButton (int button) => held && button == 0;
	}

	public enum EventType { MouseDown, Repaint }

	// The GUI event that OnGUI is running for.
	public class Event
	{
		public static readonly Event current = new Event ();
		public EventType type;
	}

	public static class GUI
	{
		static bool repaint => Event.current.type == EventType.Repaint;
		static readonly Stack<Rect> groups = new Stack<Rect> ();

		public static void BeginGroup (Rect position) => groups.Push (Place (position));
		public static void EndGroup () => groups.Pop ();

		static Rect Place (Rect position)
		{
			Rect group = groups.Count > 0 ? groups.Peek () : default;
			return new Rect (position.x + group.x, position.y + group.y, position.width, position.height);
		}

		static void Draw (string what, Rect position)
		{
			if (repaint)
				Engine.drawn.Add (what + " " + Place (position));
		}

		public static void DrawTexture (Rect position, Texture2D image)
		{
			if (image != null)
				Draw ("texture " + image.name, position);
			else if (repaint)
				Debug.LogWarning ("DrawTexture: the texture is null");
		}

		public static void Label (Rect position, string text, GUIStyle style) => Draw ("label \"" + text + "\"", position);
		public static void Box (Rect position, string text, GUIStyle style) => Draw ("box " + style.normal.background?.name, position);

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("button " + style.normal.background?.name, position);
			return !repaint && Input.tap is Vector3 tap && Place (position).Contains (tap);
		}
	}

	// Kept in a plain text file, one key=value a line, which the setting PLAYERPREFS names.
	public static class PlayerPrefs
	{
		public static string file = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt";

		static Dictionary<string, int> values;
		static string valuesFile;

		// Read once, and again when the setting names another file.
		static Dictionary<string, int> Values ()
		{
			if (values == null || valuesFile != file) {
				valuesFile = file;
				values = File.Exists (file)
					? File.ReadLines (file).Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1]))
					: new Dictionary<string, int> ();
			}
			return values;
		}

		public static int GetInt (string key) => Values ().GetValueOrDefault (key);

		public static void SetInt (string key, int value)
		{
			Values ()[key] = value;
			File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll ()
		{
			File.Delete (file);
			values = null;
		}
	}

	// Resources/ beside the program holds the art (.png), sounds (.wav) and fonts (.ttf).
	public static class Resources
	{
		public static Object Load (string path)
		{
			string file = Directory.EnumerateFiles (Path.Combine (AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault ();
			switch (Path.GetExtension (file)) {
			case ".png":
				return new Texture2D (1, 1) { name = path };
			case ".wav":
				return new AudioClip { name = path };
			case ".ttf":
				return new Font { name = path };
			}
			return null;
		}

		public static T Load<T> (string path) where T : Object => Load (path) as T;
	}
}
