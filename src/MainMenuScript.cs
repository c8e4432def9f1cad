/*
 * Drives a main menu, a store view and a quit dialog, all drawn each frame in OnGUI from three
 * flags: mainMenu and store pick the screen, and QuitMenu overlays the confirmation box. Unity
 * calls Awake before Start, so the sound state and cash are read from PlayerPrefs first, and Start
 * then resets the menu state and seeds Cash to 0 on the first run. Entering or leaving the store
 * swaps which camera renders, toggles the directional light and shows or hides the CashAmount
 * text. The same leave-store steps appear in both the Back button and the Escape handler.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
		public GameObject bike;
		public GUIStyle play;
		public GUIStyle sound; 
		public GUIStyle share;
		public GUIStyle storeBtn;
		public GUIStyle moreGames;
		public GUIStyle BuyBtn;
		public GUIStyle OverMenu;
		public GUIStyle YesBtn;
		public GUIStyle NoBtn;
		public Camera camera1;
		public Camera camera2;
		public GUIText CashAmount;
		public Texture2D locked;
		public Texture2D loading;
		public Texture2D backGround;
		public Texture2D storeBackGround;
		private bool loadingBool;
		public Light directional;
		private bool QuitMenu;
		private bool isMenuAds = true;
		public Texture2D Title;
		private int levelNo;
		private int worldNo;
		private int cash;
		public bool soundBool= true;
		private bool store;
		private bool mainMenu=true;
 
	void  Start (){
      		//loading screen flagged off
		loadingBool = false;
		// Both knockout keys are set back to 1 every time the menu starts, whatever they held
		// before.
		PlayerPrefs.SetInt("Knockout",1);
		PlayerPrefs.SetInt("KnockOutLevel",1);	
		Title = Resources.Load("title")	as Texture2D;
		//camera 2 flagged off
		camera1.camera.enabled = true ;
		camera2.camera.enabled = false;
		if(isMenuAds){
			isMenuAds = false; 
		}
		// If Level data first time played, initlized.
		if (PlayerPrefs.GetInt("NotFirstTime") == 0){
			// NotFirstTime reads 0 when the key has never been saved, so Cash is seeded only on
			// the first run and later runs keep the stored amount.
			PlayerPrefs.SetInt("Cash",0);
			PlayerPrefs.SetInt("NotFirstTime",1);
		}
		// light on
		directional.enabled = true;
		//initialize font size and color
		CashAmount.fontSize = GetFontSize(12);
		CashAmount.color = new Color(200f/255f,250f/255f,1f,1f);
	}
	
	void  Awake (){
		//camera1 flagged on
		camera1.camera.enabled = true;
		//camera2 flagged off
		camera2.camera.enabled = false ;
		//Check sound setting for present user.
		if(PlayerPrefs.GetInt("SoundOff")==0){
			// SoundOff reads 0 when absent, so a fresh install starts with the bike audio playing,
			// and the button background is loaded to match the state.
			soundBool =true;
			sound.normal.background = Resources.Load("soundOn") as  Texture2D;
			bike.audio.Play();
		}
		else{
			soundBool =false;
			bike.audio.Pause();
			sound.normal.background = Resources.Load("soundOff") as Texture2D;
		}
		// Store text disabled  
	    	CashAmount .enabled= false;
		// Initial Check and initialize cash value of user.
		cash = PlayerPrefs.GetInt("Cash");	
	}
	
	/// <summary>
	/// Escape toggles the quit box on the main menu and leaves the store otherwise. The first check
	/// runs before the store branch sets mainMenu back to true, so one press never both leaves the
	/// store and opens the quit box.
	/// </summary>
	void  Update (){
		// Quit condition
		if(Input.GetKeyDown(KeyCode.Escape) && mainMenu){
			    QuitMenu = !QuitMenu ;
		}		
		// If escape key is pressed in store mode . Back is appeared.
		if(Input.GetKeyDown(KeyCode.Escape) && store ){
			mainMenu= true;  
			store =false;
			camera1.camera.enabled = true ;
			camera2.camera.enabled = false;
			directional.enabled = true;
			//Store disabled
			CashAmount .enabled= false;
		}
	}
	// GUI setup for the menu screens.
	void  OnGUI(){
		// loadingBool is set only by the Play button. The indicator sits in a strip at the bottom
		// left, 90% down, 20% of the width wide and 5% of the height tall.
		if(loadingBool){
			Debug.Log("looooaaaadddddddd");
			GUI.DrawTexture(new Rect(0,Screen.height*0.9f,Screen.width*0.2f,Screen.height*0.05f),loading);
		}

		if(mainMenu){
			GUI.DrawTexture(new Rect(0 , 0 , Screen.width ,Screen.height ),backGround);
			// Title texture for GUI 
			GUI.DrawTexture(new Rect((Screen.width*0.27f)-(Screen.height*0.42f) ,Screen.height*0.08f , Screen.height*0.7f , Screen.height*0.3f),Title);
			// The left-column buttons start at -1% of the width, just past the left edge. Each top
			// is a fraction of the height minus 5%, so Play spans 47% to 57% down the screen.
			if (GUI.Button ( new Rect(Screen.width*-0.01f , Screen.height*0.52f -(Screen.height*0.05f) ,  Screen.width*0.32f , Screen.height*0.1f ),string.Empty,play)) {
				// Scene changing code for 1
				loadingBool = true;
				Application.LoadLevel("Motorcycle");
			}
			//Other apps 
			if (GUI.Button ( new Rect(Screen.width*-0.01f , Screen.height*0.725f -(Screen.height*0.05f) ,  Screen.width*0.3f , Screen.height*0.08f ),string.Empty, moreGames)) { 	
				Application.OpenURL("https://play.google.com/store/search?q=cyvino&c=apps");
			}
			// Sound on off switching
			if (GUI.Button ( new Rect(Screen.width*-0.01f , Screen.height*0.8f -(Screen.height*0.05f) ,  Screen.width*0.3f , Screen.height*0.08f ),string.Empty, sound)) {
				// Writing SoundOff here lets Awake restore the same choice the next time the menu
				// loads.
				if(soundBool){
					soundBool =false;
					bike.audio.Pause();
					sound.normal.background = Resources.Load("soundOff") as  Texture2D;
					PlayerPrefs.SetInt("SoundOff",1);
				}		
				else{ 
					soundBool =true;
					bike.audio.Play();
					sound.normal.background = Resources.Load("soundOn") as  Texture2D;
					PlayerPrefs.SetInt("SoundOff",0);
				}
			}	
			//Share
			if (GUI.Button ( new Rect(Screen.width*-0.01f ,Screen.height*0.65f -(Screen.height*0.05f) ,  Screen.width*0.3f  , Screen.height*0.08f  ),string.Empty,share )) {
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyvino.epic.bike.racing.championship");
			}
			//Store
			if (GUI.Button ( new Rect(Screen.width*-0.01f , Screen.height*0.875f -(Screen.height*0.05f) ,  Screen.width*0.3f , Screen.height*0.08f ),string.Empty,storeBtn)) {
				// The store is entered by clearing mainMenu, so the menu buttons stop drawing from
				// the next OnGUI call.
				mainMenu= false;
				store =true;
				camera1.camera.enabled = false ;
				camera2.camera.enabled = true;
				directional.enabled = false;
				//Store text enabled
				CashAmount .enabled= true;
			}
			
		}
		if(store){
			GUI.DrawTexture(new Rect(0 , 0 , Screen.width ,Screen.height ),storeBackGround);
			// The locked image is centred with a size taken from the width only. On 1000x600 that
			// is 300x240 at (350, 180).
			GUI.DrawTexture(new Rect(Screen.width*0.5f-(Screen.width*0.15f), Screen.height*0.5f-(Screen.width*0.12f) , Screen.width*0.3f , Screen.width*0.24f),locked);
			if (GUI.Button ( new Rect(Screen.width*0.97f-(Screen.height*0.16f) , Screen.height*0.95f-(Screen.height*0.15f) ,  Screen.height*0.15f , Screen.height*0.15f ),string.Empty,BuyBtn)) {
				// Three thousand check and decrease.
				if(PlayerPrefs.GetInt("Cash") >= 3000){
					// A purchase costs 3000 and goes through only when the stored Cash covers it.
					// cash is re-read either way, so the label always shows the saved value.
					PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash")-3000));
				}
				cash = PlayerPrefs.GetInt("Cash");
			}
			//Back
			if (GUI.Button ( new Rect(Screen.width-(Screen.height*0.11f)  , 0 ,  Screen.height*0.1f , Screen.height*0.1f ),string.Empty,NoBtn)) {
				// These are the same steps as the Escape branch in Update, returning to the main
				// menu camera and light.
				mainMenu= true;
				store =false;
				camera1.camera.enabled = true ;
				camera2.camera.enabled = false;
				directional.enabled = true;
				//Store disabled
				CashAmount .enabled= false;
			}
			//Cash Amount
			CashAmount.text = cash + " $" ;
	
		}
		// The quit box is drawn after the screens so it overlays them, sized at two thirds of the
		// screen and centred. On a width of 1200 it starts at 200 and is 800 wide.
		if(QuitMenu){
			GUI.Box(new Rect(0.5f*Screen.width -(Screen.width/3) , 0.5f*Screen.height -(Screen.height/3) ,Screen.width/1.5f,Screen.height/1.5f ),string.Empty,OverMenu);
			if(GUI.Button(new Rect((0.35f*Screen.width)- (Screen.width*0.075f) , Screen.height*0.55f , Screen.width*0.18f ,Screen.width*0.09f),string.Empty,YesBtn)){
				Application.Quit();
			}
			if(GUI.Button(new Rect((0.65f*Screen.width)- (Screen.width*0.075f) , Screen.height*0.55f , Screen.width*0.18f ,Screen.width*0.09f),string.Empty,NoBtn)){
				QuitMenu = false ;
			}
		}
	}
	
	
	  /// <summary>
	  /// This uses integer division on the smaller screen side. For example, 1280x720 with a Ratio
	  /// of 12 gives 60.
	  /// </summary>
	  int GetFontSize( int Ratio) {
         	return(Mathf.Min(Screen.width,Screen.height) / Ratio);
   	}
	

	
}
