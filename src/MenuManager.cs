/*
 * Runs the main menu as a single-panel state machine. The string Panel names the one screen to
 * show. Buttons here and in LevelSelection assign it, and Update enables that panel and disables
 * the other eight every frame. The static Complete outlives scene loads, so Start reopens the
 * stage panel from which a level was last chosen. The loading panel either fills a progress image
 * and then loads GamePlay, or, in endless mode, waits for EndLess's asynchronous load. Update also
 * shows or hides the stage 2 to 4 locks from saved unlock flags.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class MenuManager : MonoBehaviour {
	//==Menu Panel==
	public GameObject MenuPanel;
	//==Escape Panel==
	public GameObject EscapePanel;
	//==Setting Panel==
	public GameObject Settingpanel;
	//==S1 Level Selection Panel==
	public GameObject S1LevelSelectionpanel;
	//==S2 Level Selection Panel==
	public GameObject S2LevelSelectionpanel;
	//==S3 Level Selection Panel==
	public GameObject S3LevelSelectionpanel;
	//==S4 Level Selection Panel==
	public GameObject S4LevelSelectionpanel;
	//==Loading Panel==
	public GameObject Loadingpanel;
	//==Scenepanel Panel==
	public GameObject Scenepanel;
	//==Lock==
	public GameObject S2lock, S3lock, S4lock;
	//==Panel to be active at first boot==
	public string Panel;
	//==complete level in index==
	public static int Complete = 0;
	/// <summary>
	/// Set by EndLess and cleared by play. While it is true, the loading panel never calls
	/// LoadLevel itself.
	/// </summary>
	public static bool Endless = false;
	/// <summary>
	/// Set to 1 by EndLess. Being static, it remains readable after the scene change.
	/// </summary>
	public static int EndlessNo = 0;
	//==Button audio==
	public AudioClip ButtonPress;
	public AudioClip BackButtonPress;
	public AudioClip Loading;
	//==Loading image==
	public Image LoadingImage;

	/// <summary>
	/// Hidden in Start when the saved "Removeads" flag is 1.
	/// </summary>
	public GameObject RemoveadsButton;

	/// <summary>
	/// Declared but never used.
	/// </summary>
	static Dictionary<string, int> bb;
	static Dictionary<string, int> bc;
	
	// Use this for initialization
	void Start () {
		//==setup==
		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID").HandleNotificationOpened(HandleNotificationOpened).EndInit();
		OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

		// Undoes the mute the loading panel applies and restores normal time scale. The menu then
		// has sound and running time even if it was entered with either changed.
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().mute = false;
		Time.timeScale = 1;
		//==panel is selected in index==
		if (Complete == 0) {
			// Complete values 0 to 5 pick the opening panel, and LevelSelection sets 1 to 4 when a
			// level is chosen. Any other value keeps the Panel string set in the inspector.
			Panel = "MenuPanel";
		} else if (Complete == 1) {
			Panel = "S1LevelSelectionpanel";
		} else if (Complete == 2) {
			Panel = "S2LevelSelectionpanel";
		} else if (Complete == 3) {
			Panel = "S3LevelSelectionpanel";
		} else if (Complete == 4) {
			Panel = "S4LevelSelectionpanel";
		} else if (Complete == 5) {
			Panel = "Scenepanel";
		}

		if (PlayerPrefs.GetInt ("Removeads") == 1) {
			RemoveadsButton.SetActive(false);
		}

	}
	static void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
	}
	// Update is called once per frame
	void Update () {
		// After each known case exactly one panel is active. An unrecognized Panel string leaves
		// every panel as it was.
		switch (Panel) {
		case "MenuPanel":
			MenuPanel.SetActive (true);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(false);
			break;
		case "EscapePanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(true);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(false);
			break;
		case "Settingpanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(true);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(false);
			break;
		case "S1LevelSelectionpanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(true);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(false);
			break;
		case "S2LevelSelectionpanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(true);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(false);
			break;
		case "S3LevelSelectionpanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(true);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(false);
			break;
		case "S4LevelSelectionpanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(true);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(false);
			break;

		case "Loadingpanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(true);
			Scenepanel.SetActive(false);
			// Muted on every loading frame. Start undoes the mute when this scene starts again.
			GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().mute = true;
			//==loading image==
			if (LoadingImage.fillAmount < 1) {
				// Adds the frame time, so an empty image fills in about one second. At 60 frames
				// per second each step is about 0.0167.
				LoadingImage.fillAmount += Time.deltaTime;
			} else if (!Endless) {
				// Can run on several frames before the scene swaps, because fill stays at 1 or
				// more. Arcade's load is already under way, from EndLess.
				Application.LoadLevel ("GamePlay");
			}
			break;
		case "Scenepanel":
			MenuPanel.SetActive (false);
			EscapePanel.SetActive(false);
			Settingpanel.SetActive(false);
			S1LevelSelectionpanel.SetActive(false);
			S2LevelSelectionpanel.SetActive(false);
			S3LevelSelectionpanel.SetActive(false);
			S4LevelSelectionpanel.SetActive(false);
			Loadingpanel.SetActive(false);
			Scenepanel.SetActive(true);
			break;

		}
		//==lock
		//==Stage2==
		if (PlayerPrefs.GetInt ("S2unlock") == 1) {
			// Checked every frame, so a lock disappears as soon as its saved flag becomes 1 and
			// reappears if the flag is cleared.
			S2lock.SetActive(false);
		} else {
			S2lock.SetActive(true);
		}
		//==Stage3==
		if (PlayerPrefs.GetInt ("S3unlock") == 1) {
			S3lock.SetActive(false);
		} else {
			S3lock.SetActive(true);
		}
		//==Stage4==
		if (PlayerPrefs.GetInt ("S4unlock") == 1) {
			S4lock.SetActive(false);
		} else {
			S4lock.SetActive(true);
		}
		
	}
	//==Play button==
	public void play(){
		//==to stop endlessmode==
		Endless = false;
		// Endless was just cleared, so for a level chosen after this the loading panel fills its
		// bar and loads GamePlay itself.
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		//==Scene panel panel active==
		Panel = "Scenepanel";
	}
	//==Endless mode==
	public void EndLess(){
		GetComponent<AudioSource>().PlayOneShot (Loading,0.5f);

		AdsManager.Instance.HeyzapUnityAdmob();
	

		
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("Arcade Level");
		}
		// Endless is set in the same call, so Update's loading case never reaches LoadLevel while
		// the asynchronous load runs.
		Panel = "Loadingpanel";
		Endless = true;
		// Level code 0 matches none of LevelSelection's codes, which run from 11 to 45.
		LevelSelection.LevelSelected = 0;
		EndlessNo = 1;  
		// Starts the scene load right away. The loading panel only covers the wait.
		Application.LoadLevelAsync ("GamePlay");

	}
	//==Setting button==
	public void setting(){
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		//==Setting panel panel active==
		Panel = "Settingpanel";
	}

	//==Scene button==
	public void SceneSelection(string Scene){
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		// Any other scene name only plays the click and leaves Panel unchanged.
		switch(Scene){
		case "Scene1":
			Panel = "S1LevelSelectionpanel";
			break;
		case "Scene2":
			Panel = "S2LevelSelectionpanel";
			break;
		case "Scene3":
			Panel = "S3LevelSelectionpanel";
			break;
		case "Scene4":
			Panel = "S4LevelSelectionpanel";
			break;
		
		}
	}

	//==Back button==
	public void back(){
		//==Back button sound==
		GetComponent<AudioSource>().PlayOneShot (BackButtonPress,0.5f);
		// activeSelf reflects the panels as Update last set them, not a Panel value assigned
		// earlier this frame. Settings and the exit prompt show an interstitial on the way back to
		// the menu, and the scene panel goes back without one.
		if (Scenepanel.activeSelf ||
		    Settingpanel.activeSelf ||
				EscapePanel.activeSelf) {
			if(Settingpanel.activeSelf ||
			   EscapePanel.activeSelf){
				AdsManager.Instance.ShowInterstitial ();
			}

			Panel="MenuPanel";
		
		}
		// Any stage level-selection panel goes back to the scene panel. From the menu or loading
		// panel neither branch matches and only the sound plays.
		if (S1LevelSelectionpanel.activeSelf ||
				S2LevelSelectionpanel.activeSelf ||
				S3LevelSelectionpanel.activeSelf ||
				S4LevelSelectionpanel.activeSelf ) {
			Panel="Scenepanel";
		}
	}
	public void ShowAds()
	{

	}
	//==Exit button==
	public void Exit(){
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		// Only shows the confirmation panel. The app quits when its Yes button calls Yes.
		Panel = "EscapePanel";
	}

	//==Escape==
	public void Yes(){
		Application.Quit ();
	}
	//==Rate==
	public void rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.archerygame");
	}
	//==Privacy Policy==
	public void PrivacyPolicy(){
		Application.OpenURL ("https://privacy.example/policy");
	}

}
