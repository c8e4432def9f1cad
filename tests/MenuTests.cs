/*
 * Drives the main menu through taps and keys on a 1280 by 720 screen. It checks the saved
 * PlayerPrefs, the repaint pass's drawings and the state of the cameras, light, cash text and
 * engine sound. GameTest deletes the prefs before each test, so the first Start counts as a first
 * launch.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Start_sets_cash_once_resets_knockout_and_follows_the_saved_sound ()
	{
		// Cash set before the first launch is expected to drop to 0. The second Start, with
		// NotFirstTime now 1, must keep it.
		PlayerPrefs.SetInt ("Cash", 500);
		PlayerPrefs.SetInt ("KnockOutLevel", 3);
		Program.Start ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("NotFirstTime"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Knockout"));
		Assert.Equal (1, PlayerPrefs.GetInt ("KnockOutLevel"));
		foreach (string art in new[] { "texture backGround", "texture title", "button play", "button moreGames", "button soundOn", "button share", "button storeBtn" })
			Assert.True (Drawn (art), art);
		Assert.True (Find<AudioSource> ("bike").isPlaying);

		PlayerPrefs.SetInt ("Cash", 500);
		PlayerPrefs.SetInt ("SoundOff", 1);
		Program.Start ();
		Assert.Equal (500, PlayerPrefs.GetInt ("Cash"));
		Assert.True (Drawn ("button soundOff"));
		Assert.False (Find<AudioSource> ("bike").isPlaying);
	}

	[Fact]
	public void Play_shows_the_loading_strip_and_loads_the_race ()
	{
		Program.Start ();
		// Drawn still holds this frame's menu repaint. The level change made during the tap's
		// event pass loads the race at the frame's end, so Hud is already found.
		Run ("tap 192 374");
		Assert.True (Drawn ("texture loading"));
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Hud);
	}

	[Fact]
	public void More_games_and_share_open_their_addresses ()
	{
		Program.Start ();
		Run ("tap 179 515");
		Assert.Contains ("OpenURL https://play.google.com/store/search?q=cyvino&c=apps", output.ToString ());
		Run ("tap 179 461");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.cyvino.epic.bike.racing.championship", output.ToString ());
	}

	[Fact]
	public void Sound_button_pauses_and_plays_the_engine_and_saves_the_choice ()
	{
		Program.Start ();
		Run ("tap 179 569");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundOff"));
		Assert.False (Find<AudioSource> ("bike").isPlaying);
		Assert.True (Drawn ("button soundOff"));
		Run ("tap 179 569");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundOff"));
		Assert.True (Find<AudioSource> ("bike").isPlaying);
		Assert.True (Drawn ("button soundOn"));
	}

	[Fact]
	public void Escape_opens_the_quit_box_where_no_closes_it_and_yes_quits ()
	{
		Program.Start ();
		Run ("key Escape");
		Assert.True (Drawn ("box OverMenu"));
		// The No button is expected at 851 453 and the Yes button at 467 453, in pixels from the
		// top left.
		Run ("tap 851 453");
		Assert.False (Drawn ("box OverMenu"));
		Assert.False (Engine.quit);
		Run ("key Escape", "tap 467 453");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Store_shows_the_cash_and_buys_only_with_3000 ()
	{
		PlayerPrefs.SetInt ("NotFirstTime", 1);
		PlayerPrefs.SetInt ("Cash", 3500);
		Program.Start ();
		Run ("tap 179 623");
		GUIText cash = Find<GUIText> ("CashAmount");
		Assert.True (cash.enabled && Find<Camera> ("Store Camera").enabled);
		Assert.False (Find<Camera> ("Main Camera").enabled || Find<Light> ("Directional Light").enabled);
		Assert.Equal ("3500 $", cash.text);
		// One purchase costs 3000, so 3500 leaves 500, and a second tap at 1180 630 must buy
		// nothing.
		Run ("tap 1180 630");
		Assert.Equal ("500 $", cash.text);
		Run ("tap 1180 630");
		Assert.Equal ("500 $", cash.text);
		Assert.Equal (500, PlayerPrefs.GetInt ("Cash"));
		// 1237 36 closes the store, as Escape is also expected to, bringing back the menu camera
		// and light.
		Run ("tap 1237 36");
		Assert.True (Find<Camera> ("Main Camera").enabled && Find<Light> ("Directional Light").enabled);
		Assert.False (cash.enabled || Find<Camera> ("Store Camera").enabled);
		Run ("tap 179 623", "key Escape");
		Assert.True (Drawn ("button play"));
		Assert.False (cash.enabled);
	}
}
