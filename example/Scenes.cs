// The game's two scenes, built in code as Unity would load them from the scene files, with the inspector's values.
// The art that the inspector would hand in is a blank placeholder named after its field.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// A blank 1 by 1 texture known only by its name, which the GUI drawings print, so the tests
	/// tell the art apart by name.
	/// </summary>
	static Texture2D Art (string name) => new Texture2D (1, 1) { name = name };

	/// <summary>
	/// Buttons and boxes are recorded under the name of their normal background, which here is the
	/// art of the same name.
	/// </summary>
	static GUIStyle Style (string name) => new GUIStyle { normal = { background = Art (name) } };

	static Transform Place (string name, Vector3 position, Vector3 angles)
	{
		Transform place = new GameObject (name).transform;
		place.position = position;
		place.eulerAngles = angles;
		return place;
	}

	/// <summary>
	/// Runs inside Engine.Load, which calls Awake on every component only after the build returns,
	/// so every field below is set before any script wakes.
	/// </summary>
	public static void MainMenu ()
	{
		MainMenuScript menu = new GameObject ("Menu").AddComponent<MainMenuScript> ();
		menu.bike = new GameObject ("bike");
		menu.bike.AddComponent<AudioSource> ();
		menu.camera1 = new GameObject ("Main Camera").AddComponent<Camera> ();
		menu.camera2 = new GameObject ("Store Camera").AddComponent<Camera> ();
		menu.directional = new GameObject ("Directional Light").AddComponent<Light> ();
		menu.CashAmount = new GameObject ("CashAmount").AddComponent<GUIText> ();
		menu.play = Style ("play");
		menu.sound = new GUIStyle ();
		menu.share = Style ("share");
		menu.storeBtn = Style ("storeBtn");
		menu.moreGames = Style ("moreGames");
		menu.BuyBtn = Style ("BuyBtn");
		menu.OverMenu = Style ("OverMenu");
		menu.YesBtn = Style ("YesBtn");
		menu.NoBtn = Style ("NoBtn");
		menu.locked = Art ("locked");
		menu.loading = Art ("loading");
		menu.backGround = Art ("backGround");
		menu.storeBackGround = Art ("storeBackGround");
	}

	// The player's bike and three opponents side by side on the start line, the finish line 400 m ahead.
	public static void Motorcycle ()
	{
		// MotorControl finds CoinAct, and MotorAnimation finds MotorControl, with GetComponent on
		// their own object, so all of them must stay on Player.
		GameObject player = new GameObject ("Player");
		player.AddComponent<AudioSource> ();
		CoinAct hud = player.AddComponent<CoinAct> ();
		Common common = player.AddComponent<Common> ();
		// The bike starts at z 0 and counts its lap once its z reaches this line's 400.
		player.AddComponent<MotorControl> ().finishLine = Place ("Finish Line", new Vector3 (0f, 0f, 400f), default);
		player.AddComponent<MotorAnimation> ();
		hud.timeText = new GameObject ("Time").AddComponent<GUIText> ();
		hud.BoosterStyle = Style ("BoosterStyle");
		hud.LeanUpStyle = Style ("LeanUpStyle");
		hud.LeanDownStyle = Style ("LeanDownStyle");
		common.playerBike = player;
		// Lanes at x -4, 4 and 8 sit beside the player at 0. At speed 175 a bike moves 175 / 3.6,
		// about 48.6 units a second.
		common.bike1 = Opponent<OpponentMotorControll1> ("Opponent 1", -4f, 175f);
		common.bike2 = Opponent<OpponentMotorControll2> ("Opponent 2", 4f, 150f);
		common.bike3 = Opponent<OpponentMotorControll3> ("Opponent 3", 8f, 130f);
		GameObject view = new GameObject ("Main Camera");
		hud.mainCamera = view.AddComponent<Camera> ();
		view.AddComponent<AudioListener> ();
		MotorCamera chase = view.AddComponent<MotorCamera> ();
		chase.target = chase.player = player.transform;
		// The tests expect the first C to move the camera to Start View, the second to Finish View
		// and the third back to the chase.
		chase.cameraSwitchView = new[] {
			Place ("Start View", new Vector3 (10f, 3f, -5f), new Vector3 (10f, -60f, 0f)),
			Place ("Finish View", new Vector3 (-10f, 5f, 420f), new Vector3 (15f, 160f, 0f))
		};
		new GameObject ("admob").AddComponent<AdMob> ();
	}

	/// <summary>
	/// The constraint lets each of the three opponent types take a topSpeed, which here replaces
	/// the default 150.
	/// </summary>
	static GameObject Opponent<T> (string name, float x, float topSpeed) where T : OpponentMotorControll1, new ()
	{
		GameObject bike = new GameObject (name);
		bike.transform.position = new Vector3 (x, 0f, 0f);
		bike.AddComponent<T> ().topSpeed = topSpeed;
		return bike;
	}
}
