/*
 * Runs a knockout race screen as a state machine held in the string race_mode. In Idle it shows
 * the HUD and driving buttons. Pause, LevelComplete and GameOver each draw a dialog inside one
 * centered group. Start reads the saved level and sound settings and computes every rectangle from
 * the screen size once. Update watches the sibling Common component: once a knockout lap is done
 * it sets brake and picks LevelComplete or GameOver from the finishing place, which OnGUI then
 * draws. Cash, the next level number and the sound-pause flag go through PlayerPrefs, so a
 * reloaded scene picks them up.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class CoinAct : MonoBehaviour
{
		GUIStyle labels = new GUIStyle ();
		GUIStyle pauseStyle = new GUIStyle ();
		GUIStyle resumeStyle = new GUIStyle ();
		GUIStyle newGameStyle = new GUIStyle ();
		GUIStyle nextStyle = new GUIStyle ();
		GUIStyle menuStyle = new GUIStyle ();
		public GUIText timeText;
		Texture2D coin;
		Texture2D points;
		
		Texture2D pauseDialogue;
		Texture2D completeDialogue;
		Texture2D overDialogue;
		public Rect BoosterRect; 
		public Rect LeanUpRect;
		public Rect LeanDownRect; 
		public Camera mainCamera;

		bool levelComplete=true;
		/// <summary>
		/// Guards the one-time write of SoundPause when the Pause dialog first draws; it is cleared
		/// there and set back to true on resume.
		/// </summary>
		bool pauseBoolean=true;
		Rect dpGrp;
		Rect coinPos;
		Rect pointsPos;
		Rect timePos;
		Rect coinGPos;
		Rect timeGPos;
		Rect pausePos;
		Rect grpRect;
		Rect pauseDialoguePos;
		Rect resumePos;
		Rect menuPos;
		Rect newGamePos;
		Rect coinDPos;
		Rect coinLPos;
		/// <summary>
		/// Screen size is captured only in Start, so the layouts derived from it are not recomputed
		/// if the screen changes later.
		/// </summary>
		float w;
		float h;
		public GUIStyle BoosterStyle = new GUIStyle ();
		public GUIStyle LeanUpStyle = new GUIStyle ();
		public GUIStyle LeanDownStyle = new GUIStyle ();
		int cash;
		AudioClip click;
		int timeLeft;
		int timeLeftAtPause;
		/// <summary>
		/// The default of 1 is replaced in Start by the saved KnockOutLevel, which is 0 if the key
		/// was never stored.
		/// </summary>
		int klevel=1;
		/// <summary>
		/// Rider count shown after the slash in the HUD place label; it stays 0 for levels other
		/// than 1 to 3.
		/// </summary>
		int totalOpp;
		/// <summary>
		/// Seconds of unpaused race time, used to reveal the booster button after 5 seconds.
		/// </summary>
		float timer;
		/// <summary>
		/// Common reads this and recomputes the player's place only while it is Idle, so leaving
		/// Idle freezes the place used for rewards.
		/// </summary>
		public string race_mode = "Idle";
		/// <summary>
		/// One-shot guard shared by LevelComplete and GameOver, so the cash payout or the delayed
		/// sound shutdown runs once per scene load rather than on every OnGUI call.
		/// </summary>
		bool isDeathAds=true;
		void Awake ()
		{
				// Unity Ads is initialized only on platforms that report support; elsewhere just a
				// log line is written.
				if (Advertisement.isSupported) 
						Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
				else
						Debug.Log ("Platform not supported");
		}
		void Start ()
		{
				// Asks the scene object named admob to preload an interstitial, which the New Game
				// buttons later ask it to show; that object must exist in the scene.
				GameObject.Find ("admob").SendMessage ("RequestInterstitial");

				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				// Resets the state other scripts read: no cash, Idle, normal speed, no lap done,
				// and brake off so Common keeps the bikes' start flags false.
				cash = 0;
				race_mode = "Idle";
				Time.timeScale = 1;
				transform.GetComponent<Common> ().lap = 0;
				transform.GetComponent<Common> ().brake = false;
				w = Screen.width;
				h = Screen.height;  

				// Text sizes scale with the screen; the label uses GetFontSize, so its size
				// follows the shorter screen side.
				timeText.fontSize = (int)(Screen.height * 0.05f);
				timeText.text = null;
				labels.normal.textColor = new Color (0.7843137f, 0.9019608f, 1f, 1f);
				labels.fontSize = GetFontSize (24);
				labels.fontStyle = FontStyle.Bold;
		
		
		
				coin = Resources.Load<Texture2D> ("coins");
				points = Resources.Load<Texture2D> ("lap");
				pauseDialogue = Resources.Load<Texture2D> ("pause-dialogue");
				completeDialogue = Resources.Load<Texture2D> ("level-complete");
				overDialogue = Resources.Load<Texture2D> ("over-dialogue");
		
				pauseStyle.normal.background = Resources.Load<Texture2D> ("pause-off");
				pauseStyle.hover.background = Resources.Load<Texture2D> ("pause-off");
				pauseStyle.active.background = Resources.Load<Texture2D> ("pause-off");
		
				resumeStyle.normal.background = Resources.Load<Texture2D> ("resume-off");
				resumeStyle.hover.background = Resources.Load<Texture2D> ("resume-on");
				resumeStyle.active.background = Resources.Load<Texture2D> ("resume-on");
		
				menuStyle.normal.background = Resources.Load<Texture2D> ("menu-off");
				menuStyle.hover.background = Resources.Load<Texture2D> ("menu-on");
				menuStyle.active.background = Resources.Load<Texture2D> ("menu-on");
		
				newGameStyle.normal.background = Resources.Load<Texture2D> ("newgame-off");
				newGameStyle.hover.background = Resources.Load<Texture2D> ("newgame-on");
				newGameStyle.active.background = Resources.Load<Texture2D> ("newgame-on");
		
				nextStyle.normal.background = Resources.Load<Texture2D> ("next");
				nextStyle.hover.background = Resources.Load<Texture2D> ("next-hover");
				nextStyle.active.background = Resources.Load<Texture2D> ("next-hover");
		
		
		
				// dpGrp is a square half the screen width wide that only serves as a size unit for
				// the HUD rectangles below. For example, at 1920 wide it is 960, so the coin icon
				// is 297.6 by 76.8.
				dpGrp = new Rect (w * 0.02f, h * 0.02f, w * 0.5f, w * 0.5f);
				coinPos = new Rect (Screen.width * 0.148f - dpGrp.width * 0.275f, dpGrp.height * 0.13f, dpGrp.width * 0.31f, dpGrp.width * 0.08f);
				pointsPos = new Rect (Screen.width * 0.01f, dpGrp.height * 0.035f, dpGrp.width * 0.31f, dpGrp.width * 0.08f);
				timePos = new Rect (0f, dpGrp.height * 0.12f, dpGrp.width * 0.4f, dpGrp.width * 0.1f);
				coinGPos = new Rect (Screen.width * 0f + dpGrp.width * 0.19f, dpGrp.height * 0.145f, dpGrp.width * 0.1f, dpGrp.width * 0.1f);
				timeGPos = new Rect (dpGrp.width * 0.015f, dpGrp.height * 0.035f, dpGrp.width * 0.4f, dpGrp.width * 0.1f);
			
				// The pause button is a square 7% of the width, centered on 94% of the width, so
				// at 1920 wide it spans 1737.6 to 1872.
				pausePos = new Rect (w * 0.94f - w * 0.035f, h * 0.035f, w * 0.07f, w * 0.07f);
				// The dialog group is sized from screen height only, 1.2h wide and 0.95h tall, and
				// centered horizontally. At 1920x1080 it is 1296 by 1026 starting at (312, 78.3).
				// Every dialog rectangle below is relative to this group.
				grpRect = new Rect ((w * 0.5f) - 0.5f * (h * 1.2f), (h * 0.5f) - (0.45f * (0.95f * h)), h * 1.2f, (h * 0.95f));
				pauseDialoguePos = new Rect (0f, grpRect.height * 0.16f, grpRect.width, grpRect.height * 0.7f);
				resumePos = new Rect (grpRect.width * 0.34f, grpRect.height * 0.42f, grpRect.width * 0.3f, grpRect.height * 0.08f);
				menuPos = new Rect (grpRect.width * 0.34f, grpRect.height * 0.68f, grpRect.width * 0.3f, grpRect.height * 0.08f);
				coinDPos = new Rect (grpRect.width * 0.371f, grpRect.height * 0.35f, grpRect.width * 0.235f, grpRect.width * 0.05f);
				coinLPos = new Rect (grpRect.width * 0.43f, grpRect.height * 0.39f, grpRect.width * 0.235f, grpRect.width * 0.05f);
				newGamePos = new Rect (grpRect.width * 0.34f, grpRect.height * 0.55f, grpRect.width * 0.3f, grpRect.height * 0.08f);

				// The driving buttons sit against the bottom edge and are sized by width. For
				// example, at 1920x1080 the booster is a 259.2 square whose top is at 811.2.
				BoosterRect = new Rect (Screen.width * 0.15f, Screen.height - Screen.width * 0.14f, Screen.width * 0.135f, Screen.width * 0.135f);
				LeanUpRect = new Rect (Screen.width * 0.86f, Screen.height - Screen.width * 0.180f, Screen.width * 0.115f, Screen.width * 0.185f);
				LeanDownRect = new Rect (Screen.width * 0.71f, Screen.height - Screen.width * 0.11f, Screen.width * 0.138f, Screen.width * 0.115f);

				// The rider count includes the player: 4 on level 1, 3 on level 2 and 2 on level
				// 3, matching the opponents Common disables per level.
				klevel = PlayerPrefs.GetInt ("KnockOutLevel");
				if (klevel == 1)
						totalOpp = 4;
				if (klevel == 2)
						totalOpp = 3;
				if (klevel == 3)
						totalOpp = 2;

				// A SoundOff value of 0 means sound is on: music starts and the click clip is
				// loaded. Otherwise music is paused and click stays unloaded until Update finds
				// sound enabled.
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						this.GetComponent<AudioSource>().Play ();
						click = (AudioClip)Resources.Load ("click");
				} else
						this.GetComponent<AudioSource>().Pause ();

		}
		
		/// <summary>
		/// Unity calls this several times per frame for different GUI events, so every branch must
		/// be safe to repeat; one-time work is guarded by pauseBoolean or isDeathAds.
		/// </summary>
		void OnGUI ()
		{
				switch (race_mode) {
		case "Idle": 
						GUI.BeginGroup (new Rect (0f, 0f, Screen.width, Screen.height));
						// The HUD counters are hidden when the Knockout pref is 2. The label pairs
						// the place from Common with totalOpp, and the static point total comes
						// from MotorControl.
						if (PlayerPrefs.GetInt("Knockout") != 2) {
								GUI.DrawTexture (coinPos, coin);
								GUI.DrawTexture (pointsPos, points);
								GUI.Label (coinGPos, string.Empty + transform.GetComponent<Common>().position + " / " + totalOpp, labels);
								GUI.Label (new Rect (Screen.width *0.11f, dpGrp.width * 0.05f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), MotorControl.totalPoints.ToString(), labels);
						}
					

						GUI.EndGroup ();
							
						// Setting timeScale to 0 freezes the race, and the Pause case draws the
						// dialog from the next GUI pass.
						if (GUI.Button (pausePos, string.Empty, pauseStyle)) {
								this.GetComponent<AudioSource>().PlayOneShot (click);
								timeLeftAtPause = timeLeft;
								Time.timeScale = 0;
								race_mode = "Pause";
						}


						// Booster logic runs only while the player bike is not stopped and its
						// start flag is false, which Common keeps false while brake is off.
						if ((!transform.GetComponent<MotorAnimation> ().stop) && (!transform.GetComponent<MotorControl> ().start)) {
								// Counting only on the Repaint event adds deltaTime once per frame
								// even though OnGUI runs for several events. At timeScale 0
								// deltaTime is 0, so paused time is not counted.
								if (Event.current.type == EventType.Repaint)
										timer += Time.deltaTime;
				
								// Nothing here resets timer after it reaches 5, so the booster
								// button stays available for the rest of the race.
								if (timer >= 5)
						if (GUI.Button (BoosterRect, string.Empty, BoosterStyle)) {
										transform.GetComponent<MotorControl> ().Boost ();
								}
				
						}
			
			if (GUI.Button (LeanUpRect, string.Empty, LeanUpStyle)) {
				
			}
			
			if (GUI.Button (LeanDownRect, string.Empty, LeanDownStyle)) {
				
			}
			
			
					

						break;
				case "Pause":
						// SoundPause is written once per pause rather than on every GUI pass;
						// resume sets pauseBoolean back so the next pause writes it again.
						if (pauseBoolean) {
								pauseBoolean = false;
								PlayerPrefs.SetInt ("SoundPause", 1);
						}
						GUI.BeginGroup (grpRect);
						GUI.DrawTexture (pauseDialoguePos, pauseDialogue);
					

						if (GUI.Button (resumePos, string.Empty, resumeStyle)) {
								PlayerPrefs.SetInt ("SoundPause", 0);
								this.GetComponent<AudioSource>().PlayOneShot (click);
								race_mode = "Idle";
								Time.timeScale = 1;
								pauseBoolean = true;
						}
					

						// timeScale is a global setting, so it is restored here to keep a frozen
						// clock from carrying into the next scene.
						if (GUI.Button (menuPos, string.Empty, menuStyle)) {
								this.GetComponent<AudioSource>().PlayOneShot (click);
								Application.LoadLevel ("MainMenu");
								Time.timeScale = 1;
						}

						if (GUI.Button (newGamePos, string.Empty, newGameStyle)) {
								this.GetComponent<AudioSource>().PlayOneShot (click);
								Application.LoadLevel (Application.loadedLevel);
								Time.timeScale = 1;
						}
					

			


						GUI.EndGroup ();
							
						break;

				case "LevelComplete":
						// Cash is awarded once and added to the saved Cash total. Level 1 pays
						// 100, 75 or 50 for places 1 to 3, level 2 pays 150 or 90 for places 1 and
						// 2, and level 3 pays 190 only for first. Any other case adds 0.
						if (isDeathAds == true) {
								isDeathAds = false;
								if (PlayerPrefs.GetInt ("KnockOutLevel") == 1) {
										if (transform.GetComponent<Common> ().position == 1)
												cash = 100;
										else if (transform.GetComponent<Common> ().position == 2) {
												cash = 75;
										} else if (transform.GetComponent<Common> ().position == 3) {
												cash = 50;
										}
								} else if (PlayerPrefs.GetInt ("KnockOutLevel") == 2) {
										if (transform.GetComponent<Common> ().position == 1)
												cash = 150;
										else if (transform.GetComponent<Common> ().position == 2) {
												cash = 90;
										}
								} else if (PlayerPrefs.GetInt ("KnockOutLevel") == 3 && transform.GetComponent<Common> ().position == 1) {
										cash = 190;
								}

								PlayerPrefs.SetInt ("Cash", (PlayerPrefs.GetInt ("Cash") + cash));

						}

						GUI.BeginGroup (grpRect);
						GUI.DrawTexture (pauseDialoguePos, completeDialogue);
			
			
						// Levels up to 2 get a Next button; any higher level shows a win message
						// instead.
						if (klevel <= 2) {
				// Next shows a Unity ad whose result is only logged, then requests a reload of
				// this scene. It stores klevel + 1 so the reloaded Start reads the new level.
				if (GUI.Button (resumePos, string.Empty, nextStyle)) {
					ShowOptions options = new ShowOptions ();
					options.resultCallback = delegate(ShowResult result) {
					Debug.Log (result.ToString ());
						return;
					} ;
					Advertisement.Show (null, options);
								
										this.GetComponent<AudioSource>().PlayOneShot (click);
										Application.LoadLevel (Application.loadedLevel);
										PlayerPrefs.SetInt ("KnockOutLevel", klevel + 1);
								}
			

						} else {

								// The shared label style is changed in place, so the HUD font,
								// colour and size set in Start are not restored until the scene
								// reloads.
								labels.font = (Font)Resources.Load ("AMERICAN PURPOSE CASUAL 01");
								labels.normal.textColor = Color.white;
								labels.fontSize = GetFontSize (10);
				
			
								GUI.Label (new Rect (grpRect.width * 0.05f, grpRect.height * 0.35f, grpRect.width * 0.1f, grpRect.width * 0.1f), "Congratulations! You Win", labels);
						}
			
			
			
			
		
						if (GUI.Button (menuPos, string.Empty, menuStyle)) {
								this.GetComponent<AudioSource>().PlayOneShot (click);
								Application.LoadLevel ("MainMenu");
						}

						if (GUI.Button (newGamePos, string.Empty, newGameStyle)) {
								GameObject.Find ("admob").SendMessage ("ShowInterstitial");
								this.GetComponent<AudioSource>().PlayOneShot (click);
								Application.LoadLevel (Application.loadedLevel);
						}


						GUI.EndGroup ();
							
						break;
			
				case "GameOver":
						// Setting brake on every pass makes Common switch every bike's start flag
						// to true.
						transform.GetComponent<Common> ().brake = true;
						GUI.BeginGroup (grpRect);
						GUI.DrawTexture (pauseDialoguePos, overDialogue);
						// On the first pass, offSound is scheduled one second later to silence the
						// scene, and SoundPause is set.
						if (isDeathAds) {
								isDeathAds = false;
								Invoke ("offSound", 1f);
								PlayerPrefs.SetInt ("SoundPause", 1);
								
						}
						// The place is shown only in knockout mode; Common stopped updating it
						// when race_mode left Idle.
						if (PlayerPrefs.GetInt ("Knockout") == 1) {
								labels.font = (Font)Resources.Load ("AMERICAN PURPOSE CASUAL 01");
								labels.normal.textColor = Color.white;
								labels.fontSize = GetFontSize (10);
								GUI.Label (new Rect (grpRect.width * 0.31f, grpRect.height * 0.35f, (grpRect.width * 0.2f), grpRect.width * 0.2f), "Position : " + transform.GetComponent<Common> ().position, labels);
						}
					  

						// These buttons compute their rectangles inline: 0.5 - 0.175 puts their
						// left edge at 32.5% of the group width.
						if (GUI.Button(new Rect (grpRect.width * 0.5f - grpRect.width * 0.175f, grpRect.height * 0.55f, grpRect.width * 0.30f, grpRect.height * 0.08f), string.Empty, menuStyle)) {
								ShowOptions options = new ShowOptions ();
								options.resultCallback = delegate(ShowResult result) {
										Debug.Log (result.ToString ());
										return;
								} ;

								Advertisement.Show (null, options);
								this.GetComponent<AudioSource>().PlayOneShot (click);
								Application.LoadLevel ("MainMenu");
						}

						// New Game asks admob for the interstitial requested in Start, reloads the
						// scene and clears SoundPause.
						if (GUI.Button (new Rect (grpRect.width * 0.5f - grpRect.width * 0.175f, grpRect.height * 0.68f, grpRect.width * 0.30f, grpRect.height * 0.08f), string.Empty, newGameStyle)) {
								GameObject.Find ("admob").SendMessage ("ShowInterstitial");
								this.GetComponent<AudioSource>().PlayOneShot (click);
								Application.LoadLevel (Application.loadedLevel);
								PlayerPrefs.SetInt ("SoundPause", 0);
						}
						GUI.EndGroup ();
						break;
				default:
						// Any unknown mode string falls back to Idle.
						race_mode = "Idle";
						break;
				}
		}
		void Update ()
		{
				// Runs every frame. It keeps the music playing while sound is on, loading the
				// click clip each time, and pauses the music when the SoundOff pref is set.
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						if (!this.GetComponent<AudioSource>().isPlaying)
								this.GetComponent<AudioSource>().Play ();
						click = (AudioClip)Resources.Load ("click");
				} else
						this.GetComponent<AudioSource>().Pause ();
				// Escape toggles only between Idle and Pause. It mirrors the GUI buttons but sets
				// SoundPause directly, and does nothing on the end dialogs.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						if (race_mode == "Idle") {
								Time.timeScale = 0;
								race_mode = "Pause";
								PlayerPrefs.SetInt ("SoundPause", 1);
						} else if (race_mode.Equals ("Pause")) {
								race_mode = "Idle";
								Time.timeScale = 1;
								pauseBoolean = true;
								PlayerPrefs.SetInt ("SoundPause", 0);
						}
				}
				// In knockout mode the outcome is decided once Common's lap count reaches 1. Brake
				// is set, and the place needed to pass depends on the level: places 1 to 3 on
				// level 1, 1 and 2 on level 2, only first on level 3. For example, finishing 3rd
				// on level 2 gives GameOver. This repeats every frame after the lap.
				if (PlayerPrefs.GetInt ("Knockout") == 1) {
						
						if (transform.GetComponent<Common> ().lap >= 1) {
								transform.GetComponent<Common> ().brake = true;
								if (klevel == 1)
					{
						
						if(transform.GetComponent<Common> ().position <=3)
					{
						race_mode="LevelComplete";
					}
					else
					{
						race_mode="GameOver";
					}

					
				}
				if (klevel == 2)
				{
					
					if(transform.GetComponent<Common> ().position <=2)
					{
						race_mode="LevelComplete";
					}
					else
					{
						race_mode="GameOver";
					}
					
					
				}
				if (klevel == 3)
				{
					
					if(transform.GetComponent<Common> ().position ==1)
					{
						race_mode="LevelComplete";
					}
					else
					{
						race_mode="GameOver";
					}
					
					
				}

						}

				}

		}
	
		
		/// <summary>
		/// Integer division of the shorter screen side. For example, a 1920x1080 screen with Ratio
		/// 24 gives 1080 / 24 = 45, and Ratio 10 gives 108.
		/// </summary>
		int GetFontSize (int Ratio)
		{
				return Mathf.Min (Screen.width, Screen.height) / Ratio;
		}
		void loadDisplayAd()
		{
		}
	

		/// <summary>
		/// Invoked one second after game over; it disables the main camera's AudioListener so scene
		/// audio is no longer heard.
		/// </summary>
		void offSound()
		{
				mainCamera.GetComponent <AudioListener>().enabled=false;
		}
	
}
