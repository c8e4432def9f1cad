// The host of the game: on the engine stand-in of stubs/ it plays Unity's part, loads the scenes of Scenes.cs and
// runs frames from the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads one command per line until input ends or Application.Quit sets Engine.quit. Start has
	/// already run the menu's first frame.
	/// </summary>
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start ()
	{
		Screen.width = 1280;
		Screen.height = 720;
		// Clearing first lets Start run again, as each test does, without listing the scenes
		// twice. Their order gives the indexes: 0 for the menu and 1 for the race.
		Engine.scenes.Clear ();
		Engine.AddScene ("MainMenu", Scenes.MainMenu);
		Engine.AddScene ("Motorcycle", Scenes.Motorcycle);
		Engine.quit = false;
		Engine.Load (0);
		Engine.Frame ();
	}

	// Runs one command and at least one frame.
	public static void Run (string command)
	{
		// Words may be separated by several spaces. A blank line has no first word, so it falls to
		// the help text, yet it still runs a frame.
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float Number (int index) => float.Parse (words[index], CultureInfo.InvariantCulture);
		int frames = 1;
		switch (words.FirstOrDefault ()) {
		case "tap":
			Input.tap = new Vector3 (Number (1), Number (2), 0f);
			break;
		case "hold":
			Input.held = true;
			// Unity's mouse y counts up from the bottom, while commands count down from the top,
			// as taps do: hold 1174 600 on a 720-high screen stores y 120, which MotorControl
			// turns back into 600.
			Input.mousePosition = new Vector3 (Number (1), Screen.height - Number (2), 0f);
			break;
		case "release":
			Input.held = false;
			break;
		case "key":
			Input.key = Enum.Parse<KeyCode> (words[1]);
			break;
		case "wait":
			// Seconds become frames of a fixed 0.02 s, whatever timeScale is: wait 3 runs 150
			// frames and wait 0.1 runs 5.
			frames = Math.Max (1, (int)Math.Round (Number (1) / Time.unscaledDeltaTime));
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("commands: tap X Y, hold X Y, release, key Escape, key C, wait S, show");
			break;
		}
		for (int frame = 0; frame < frames && !Engine.quit; frame++)
			Engine.Frame ();
	}

	static void Show ()
	{
		foreach (string drawing in Engine.drawn)
			Console.WriteLine (drawing);
		foreach (GameObject gameObject in Engine.objects.Where (o => o.activeSelf))
			foreach (Component component in gameObject.components) {
				string line = component switch {
					GUIText text when text.enabled => $"text {gameObject.name} \"{text.text}\"",
					Camera camera when camera.enabled => $"camera {gameObject.name} at {camera.transform.position} angles {camera.transform.eulerAngles} fov {camera.fieldOfView:F1}",
					AudioSource audio => $"sound {gameObject.name} " + (audio.isPlaying ? "playing" : "paused") + $" at {audio.time:F2} s",
					AudioListener listener => $"listener {gameObject.name} " + (listener.enabled ? "on" : "off"),
					_ => null
				};
				if (line != null)
					Console.WriteLine (line);
			}
	}
}
