/*
 * Drives race scenes through the GameTest helpers: Race or Finish sets up a level, Run plays
 * scripted input such as hold, tap, key, release and wait, and the assertions read back positions,
 * HUD draw calls, PlayerPrefs and logged output. Later steps in a test rely on the state that the
 * earlier calls left, such as the current Hud instance and Bike values. Some tests call Race or
 * Finish again partway through to start from a fresh load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Reads a named object's world z; GameObject.Find returns null for an absent object, so a
	/// missing rider makes this throw.
	/// </summary>
	static float Z (string name) => GameObject.Find (name).transform.position.z;

	[Fact]
	public void Race_starts_on_load_and_opponents_ride_at_their_own_speeds ()
	{
		Race ();
		Run ("wait 8");
		Assert.False (Find<Common> ("Player").brake);
		// The strict ordering of z values requires each opponent to keep its own speed, while the
		// player stays at 0 because no pedal is held.
		Assert.True (Z ("Opponent 1") > Z ("Opponent 2") && Z ("Opponent 2") > Z ("Opponent 3") && Z ("Opponent 3") > 0f);
		Assert.Equal (0f, Z ("Player"));
		// An audio time over 7 after an 8 second wait shows the player's sound began with the
		// race.
		Assert.True (Find<AudioSource> ("Player").time > 7f);
	}

	[Fact]
	public void Pedals_speed_up_brake_and_reverse_with_gears_following ()
	{
		Race ();
		Run ("hold 1174 600", "wait 3");
		Assert.Equal (2, Bike.currentGear);
		Assert.True (Bike.speed > 70f && Z ("Player") > 20f);
		Run ("hold 997 650", "wait 3");
		// z is sampled after three seconds on the second pedal, and one second later it must be
		// smaller, which shows backward motion rather than braking alone.
		float z = Z ("Player");
		Run ("wait 1");
		Assert.Equal (0, Bike.currentGear);
		Assert.True (Bike.speed > 0f && Z ("Player") < z);
		Run ("hold 1174 600", "wait 2");
		Assert.True (Bike.currentGear >= 1 && Z ("Player") > z);
	}

	[Theory]
	[InlineData (1, 4, 3)]
	[InlineData (2, 3, 2)]
	[InlineData (3, 2, 1)]
	public void Hud_shows_place_among_the_riders_of_the_level_points_pause_pedals_and_later_booster (int level, int riders, int opponents)
	{
		Race (level);
		// At the start the place label reads riders over riders; for example, level 2 draws "3 /
		// 3" with two opponents present.
		Assert.True (Drawn ("label \"" + riders + " / " + riders + "\""));
		Assert.Equal (opponents, new[] { "Opponent 1", "Opponent 2", "Opponent 3" }.Count (name => GameObject.Find (name) != null));
		Assert.True (Drawn ("button pause-off") && Drawn ("button LeanUpStyle") && Drawn ("button LeanDownStyle"));
		// The waits bracket the moment the booster button appears: absent at 4.8 seconds of
		// pedalling, present at 5.2.
		Run ("hold 1174 600", "wait 4.8");
		Assert.False (Drawn ("button BoosterStyle"));
		Run ("wait 0.4");
		Assert.True (Drawn ("button BoosterStyle"));
		Assert.True (Drawn ("label \"" + MotorControl.totalPoints + "\"") && MotorControl.totalPoints > 50);
	}

	[Fact]
	public void Booster_gives_a_burst_above_top_speed ()
	{
		Race ();
		// Seven seconds of pedalling passes that booster delay, and one second after the tap the
		// speed must exceed topSpeed by more than 10.
		Run ("hold 1174 600", "wait 7", "tap 278 627", "wait 1");
		Assert.True (Bike.speed > Bike.topSpeed + 10f);
	}

	[Fact]
	public void Pause_stops_time_and_resumes_restarts_or_leaves ()
	{
		Race ();
		Run ("tap 1203 70");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Drawn ("texture pause-dialogue"));
		Run ("key Escape");
		Assert.Equal ("Idle", Hud.race_mode);
		// The dialogue taps at y 367, 456 and 545 are checked in turn: the first restores
		// timeScale, the second gives a new Hud instance, and the third loads level 0.
		Run ("key Escape", "tap 631 367");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("Idle", Hud.race_mode);
		CoinAct first = Hud;
		Run ("tap 1203 70", "tap 631 456");
		Assert.NotSame (first, Hud);
		Assert.Equal (1f, Time.timeScale);
		Run ("tap 1203 70", "tap 631 545");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Holding_lean_up_goes_through_level_one_and_waiting_does_not ()
	{
		Race ();
		Run ("hold 1174 600", "wait 16");
		Assert.Equal ("LevelComplete", Hud.race_mode);
		Run ("release", "wait 10");
		Assert.Equal (0f, Bike.speed);
		Assert.Equal (0f, Find<OpponentMotorControll1> ("Opponent 1").speed);
		Race ();
		// Waiting 15 seconds first means the same 16 seconds of pedalling ends in GameOver instead
		// of LevelComplete.
		Run ("wait 15", "hold 1174 600", "wait 16");
		Assert.Equal ("GameOver", Hud.race_mode);
	}

	[Theory]
	[InlineData (1, 1, "LevelComplete", 100)]
	[InlineData (1, 2, "LevelComplete", 75)]
	[InlineData (1, 3, "LevelComplete", 50)]
	[InlineData (1, 4, "GameOver", 0)]
	[InlineData (2, 1, "LevelComplete", 150)]
	[InlineData (2, 2, "LevelComplete", 90)]
	[InlineData (2, 3, "GameOver", 0)]
	[InlineData (3, 1, "LevelComplete", 190)]
	[InlineData (3, 2, "GameOver", 0)]
	public void Finish_place_decides_the_level_and_the_cash_paid_once (int level, int place, string mode, int cash)
	{
		Finish (level, place);
		// Checking the exact Cash value after a further wait shows the payout is not added again;
		// for example, level 2 pays 90 for place 2 and 0 for place 3.
		Run ("wait 2");
		Assert.Equal (mode, Hud.race_mode);
		Assert.Equal (cash, PlayerPrefs.GetInt ("Cash"));
		Assert.True (Find<Common> ("Player").brake);
	}

	[Fact]
	public void Level_complete_goes_next_with_one_rider_fewer_up_to_the_win ()
	{
		Finish (1, 1);
		// Next must log "Failed", raise KnockOutLevel to 2 and show "3 / 3" for the smaller field.
		Run ("tap 631 367", "wait 0.1");
		Assert.Contains ("Failed", output.ToString ());
		Assert.Equal (2, PlayerPrefs.GetInt ("KnockOutLevel"));
		Assert.True (Drawn ("label \"3 / 3\""));
		Finish (3, 1);
		Assert.True (Drawn ("label \"Congratulations! You Win\""));
		Assert.False (Drawn ("button next"));
		Run ("tap 631 456");
		Assert.Contains ("admob: no interstitial is shown here", output.ToString ());
		Assert.Equal (1, Application.loadedLevel);
		Finish (1, 1);
		Run ("tap 631 545");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Game_over_shows_the_place_cuts_the_sound_and_leaves ()
	{
		Finish (1, 4);
		Assert.True (Drawn ("label \"Position : 4\""));
		Assert.True (Find<AudioListener> ("Main Camera").enabled);
		Run ("wait 1.1");
		// The camera listener is still on right after game over and is off after 1.1 seconds.
		Assert.False (Find<AudioListener> ("Main Camera").enabled);
		Run ("tap 618 456");
		Assert.Contains ("Failed", output.ToString ());
		Assert.Equal (0, Application.loadedLevel);
		Finish (1, 4);
		Run ("tap 618 545", "wait 0.1");
		Assert.Contains ("admob: no interstitial is shown here", output.ToString ());
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundPause"));
		Assert.Equal ("Idle", Hud.race_mode);
	}

	[Fact]
	public void Race_asks_admob_for_an_interstitial_and_ads_are_not_supported ()
	{
		// Loading a race alone must log both the unsupported-platform message and the admob
		// notice.
		Race ();
		Assert.Contains ("Platform not supported", output.ToString ());
		Assert.Contains ("admob: no interstitial is loaded here", output.ToString ());
	}
}
