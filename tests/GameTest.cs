using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scenes on the engine stand-in, with its own PlayerPrefs, through the typed commands.
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		PlayerPrefs.file = Path.Combine (Path.GetTempPath (), "bike-race-tests.prefs");
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		Input.held = false;
		MotorCamera.Switch = 0;
		Console.SetOut (output);
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Program.Run (command);
	}

	protected static bool Drawn (string what) => Engine.drawn.Any (drawing => drawing.StartsWith (what));

	protected static T Find<T> (string name) where T : class => GameObject.Find (name)?.GetComponent<T> ();

	protected static CoinAct Hud => Find<CoinAct> ("Player");

	protected static MotorControl Bike => Find<MotorControl> ("Player");

	// From the menu into the race at that knockout level.
	protected static void Race (int level = 1)
	{
		Program.Start ();
		PlayerPrefs.SetInt ("KnockOutLevel", level);
		Run ("tap 192 374", "wait 0.1");
	}

	// The player crosses the finish line with place - 1 of the riding opponents ahead of it.
	protected static void Finish (int level, int place)
	{
		Race (level);
		int ahead = place - 1;
		foreach (string name in new[] { "Opponent 1", "Opponent 2", "Opponent 3" })
			if (GameObject.Find (name) is GameObject opponent)
				opponent.transform.position = new Vector3 (0f, 0f, ahead-- > 0 ? 500f : -100f);
		Bike.transform.position = new Vector3 (0f, 0f, 400f);
		Run ("wait 0.1");
	}
}
