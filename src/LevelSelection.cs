/*
 * Drives the four stage level-selection screens. Every frame it reads saved completion flags from
 * PlayerPrefs, colors finished level buttons, reveals the next button and hides its lock, and
 * counts the finished levels of each stage. LevelCompleted then writes those counts as "done /
 * total" text. The SnLevelSelect handlers are called from buttons. Each records the chosen level
 * in the static LevelSelected and sets MenuManager.Complete to its stage, so the menu reopens that
 * stage's panel later. Each then requests an interstitial ad and switches MenuManager's Panel to
 * the loading panel, whose Update loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	//==Stage1==
	public GameObject[] S1Level;
	/// <summary>
	/// Lock overlays for stage 1. Update hides lock k once button k is finished, and it indexes
	/// entries 0 to 3, so at least four are needed. No lock is handled for the fifth button.
	/// </summary>
	public GameObject[] S1LevelLock;
	//==Stage2==
	public GameObject[] S2Level;
	public GameObject[] S2LevelLock;
	//==Stage3==
	public GameObject[] S3Level;
	public GameObject[] S3LevelLock;
	//==Stage4==
	public GameObject[] S4Level;
	public GameObject[] S4LevelLock;
	//==Level Selected==
	public static int LevelSelected = 0;

	/// <summary>
	/// Loaded from the saved "HighLight" key in Start, and reads as 0 when the key is missing.
	/// Being static, other code can read it without a reference to this component.
	/// </summary>
	public static int HighLight = 0;

	public AudioClip ButtonPress;
	/// <summary>
	/// Finished-level count per stage, recomputed by Update from the saved flags. The last true
	/// check in a stage sets the value, so with S1Level2 and S1Level3 saved as 1 and S1Level4 not,
	/// S1LevelCopleted ends at 2.
	/// </summary>
	[SerializeField]
	public int S1LevelCopleted, S2LevelCopleted, S3LevelCopleted, S4LevelCopleted;
	/// <summary>
	/// Labels that LevelCompleted fills with each stage's count over its number of buttons.
	/// </summary>
	public Text S1LevelCopletedText, S2LevelCopletedText, S3LevelCopletedText, S4LevelCopletedText;
	// Use this for initialization
	void Start () {
		// Writes the labels before any Update has run, using the counts as they stand, which for
		// these serialized ints are the inspector values.
		LevelCompleted ();
		HighLight = PlayerPrefs.GetInt ("HighLight");

	}
	
	// Update is called once per frame
	void Update () {
		//==Stage1==
		//S1Level[0]
		if (PlayerPrefs.GetInt ("S1Level2") == 1) {
			// Each stage runs five checks in a row. A saved flag of 1 for level k+1 means button k
			// is done, so it turns yellow, button k+1 is shown and lock k is hidden. Button 0 is
			// never shown or hidden here, so each stage's first level stays as the scene sets it.
			S1Level[1].SetActive(true);
			//=colour
			S1Level[0].GetComponent<Image>().color = Color.yellow;
			//=level lock
			S1LevelLock[0].SetActive(false);
			//completed level no
			S1LevelCopleted = 1;
		} else {
			// Without the flag the next button is hidden and the lock shown again. Clearing the
			// saved key therefore relocks that level on the next frame.
			S1Level[1].SetActive(false);
			//=colour
			S1Level[0].GetComponent<Image>().color = Color.white;
			// Lock k is shown whenever level k+1's flag is not exactly 1. A missing key reads as 0
			// and counts as locked.
			S1LevelLock[0].SetActive(true);
		}
		//S1Level[1]
		if (PlayerPrefs.GetInt ("S1Level3") == 1) {
			//=colour
			S1Level[1].GetComponent<Image>().color = Color.yellow;
			S1Level[2].SetActive(true);
			//=level lock
			S1LevelLock[1].SetActive(false);
			//completed level no
			S1LevelCopleted = 2;
		} else {
			//=colour
			S1Level[1].GetComponent<Image>().color = Color.white;
			S1Level[2].SetActive(false);
			S1LevelLock[1].SetActive(true);
		}
		//S1Level[2]
		if (PlayerPrefs.GetInt ("S1Level4") == 1) {
			//=colour
			S1Level[2].GetComponent<Image>().color = Color.yellow;
			S1Level[3].SetActive(true);
			//=level lock
			S1LevelLock[2].SetActive(false);
			//completed level no
			S1LevelCopleted = 3;
		} else {
			//=colour
			S1Level[2].GetComponent<Image>().color = Color.white;
			S1Level[3].SetActive(false);
			S1LevelLock[2].SetActive(true);
		}
		//S1Level[3]
		if (PlayerPrefs.GetInt ("S1Level5") == 1) {
			//=colour
			S1Level[3].GetComponent<Image>().color = Color.yellow;
			S1Level[4].SetActive(true);
			//=level lock
			S1LevelLock[3].SetActive(false);
			//completed level no
			S1LevelCopleted = 4;
		} else {
			//=colour
			S1Level[3].GetComponent<Image>().color = Color.white;
			S1Level[4].SetActive(false);
			S1LevelLock[3].SetActive(true);
		}
		//S1Level[4]
		if (PlayerPrefs.GetInt ("S2unlock") == 1) {
			//=colour
			S1Level[4].GetComponent<Image>().color = Color.yellow;
			//completed level no
			S1LevelCopleted = 5;
		} else {
			//=colour
			S1Level[4].GetComponent<Image>().color = Color.white;
		}
		//==Stage2==
		//S2Level[0]
		if (PlayerPrefs.GetInt ("S2Level2") == 1) {
			//=colour
			S2Level[0].GetComponent<Image>().color = Color.yellow;
			// Stage 2 repeats stage 1 with its own keys. The fifth button of each stage has no
			// next button or lock to toggle, so its check reads the next stage's unlock key
			// instead. Stage 1's fifth level was read from S2unlock, and stage 2's uses S3unlock.
			S2Level[1].SetActive(true);
			//=level lock
			S2LevelLock[0].SetActive(false);
			//completed level no
			S2LevelCopleted = 1;
		} else {
			//=colour
			S2Level[0].GetComponent<Image>().color = Color.white;
			S2Level[1].SetActive(false);
			S2LevelLock[0].SetActive(true);
		}
		//S2Level[1]
		if (PlayerPrefs.GetInt ("S2Level3") == 1) {
			//=colour
			S2Level[1].GetComponent<Image>().color = Color.yellow;
			S2Level[2].SetActive(true);
			//=level lock
			S2LevelLock[1].SetActive(false);
			//completed level no
			S2LevelCopleted = 2;
		} else {
			//=colour
			S2Level[1].GetComponent<Image>().color = Color.white;
			S2Level[2].SetActive(false);
			S2LevelLock[1].SetActive(true);
		}
		//S2Level[2]
		if (PlayerPrefs.GetInt ("S2Level4") == 1) {
			//=colour
			S2Level[2].GetComponent<Image>().color = Color.yellow;
			S2Level[3].SetActive(true);
			//=level lock
			S2LevelLock[2].SetActive(false);
			//completed level no
			S2LevelCopleted = 3;
		} else {
			//=colour
			S2Level[2].GetComponent<Image>().color = Color.white;
			S2Level[3].SetActive(false);
			S2LevelLock[2].SetActive(true);
		}
		//S2Level[3]
		if (PlayerPrefs.GetInt ("S2Level5") == 1) {
			//=colour
			S2Level[3].GetComponent<Image>().color = Color.yellow;
			S2Level[4].SetActive(true);
			//=level lock
			S2LevelLock[3].SetActive(false);
			//completed level no
			S2LevelCopleted = 4;
		} else {
			//=colour
			S2Level[3].GetComponent<Image>().color = Color.white;
			S2Level[4].SetActive(false);
			S2LevelLock[3].SetActive(true);
		}
		//S2Level[4]
		if (PlayerPrefs.GetInt ("S3unlock") == 1) {
			//=colour
			S2Level[4].GetComponent<Image>().color = Color.yellow;
			//completed level no
			S2LevelCopleted = 5;
		} else {
			//=colour
			S2Level[4].GetComponent<Image>().color = Color.white;
		}
		//==Stage3==
		//S3Level[0]
		if (PlayerPrefs.GetInt ("S3Level2") == 1) {
			//=colour
			S3Level[0].GetComponent<Image>().color = Color.yellow;
			// Stage 3 reads S3Level2 to S3Level5 for its first four buttons, then S4unlock for its
			// fifth.
			S3Level[1].SetActive(true);
			//=level lock
			S3LevelLock[0].SetActive(false);
			//completed level no
			S3LevelCopleted = 1;
		} else {
			//=colour
			S3Level[0].GetComponent<Image>().color = Color.white;
			S3Level[1].SetActive(false);
			S3LevelLock[0].SetActive(true);
		}
		//S3Level[1]
		if (PlayerPrefs.GetInt ("S3Level3") == 1) {
			//=colour
			S3Level[1].GetComponent<Image>().color = Color.yellow;
			S3Level[2].SetActive(true);
			//=level lock
			S3LevelLock[1].SetActive(false);
			//completed level no
			S3LevelCopleted = 2;
		} else {
			//=colour
			S3Level[1].GetComponent<Image>().color = Color.white;
			S3Level[2].SetActive(false);
			S3LevelLock[1].SetActive(true);
		}
		//S3Level[2]
		if (PlayerPrefs.GetInt ("S3Level4") == 1) {
			//=colour
			S3Level[2].GetComponent<Image>().color = Color.yellow;
			S3Level[3].SetActive(true);
			//=level lock
			S3LevelLock[2].SetActive(false);
			//completed level no
			S3LevelCopleted = 3;
		} else {
			//=colour
			S3Level[2].GetComponent<Image>().color = Color.white;
			S3Level[3].SetActive(false);
			S3LevelLock[2].SetActive(true);
		}
		//S3Level[3]
		if (PlayerPrefs.GetInt ("S3Level5") == 1) {
			//=colour
			S3Level[3].GetComponent<Image>().color = Color.yellow;
			S3Level[4].SetActive(true);
			//=level lock
			S3LevelLock[3].SetActive(false);
			//completed level no
			S3LevelCopleted = 4;
		} else {
			//=colour
			S3Level[3].GetComponent<Image>().color = Color.white;
			S3Level[4].SetActive(false);
			S3LevelLock[3].SetActive(true);
		}
		//S3Level[4]
		if (PlayerPrefs.GetInt ("S4unlock") == 1) {
			//=colour
			S3Level[4].GetComponent<Image>().color = Color.yellow;
			//completed level no
			S3LevelCopleted = 5;
		} else {
			//=colour
			S3Level[4].GetComponent<Image>().color = Color.white;
		}		
		//==Stage4==
		//S4Level[0]
		if (PlayerPrefs.GetInt ("S4Level2") == 1) {
			//=colour
			S4Level[0].GetComponent<Image>().color = Color.yellow;
			// Stage 4's fifth button is marked done by S5unlock, a key for a stage beyond the four
			// this class displays.
			S4Level[1].SetActive(true);
			//=level lock
			S4LevelLock[0].SetActive(false);
			//completed level no
			S4LevelCopleted = 1;
		} else {
			//=colour
			S4Level[0].GetComponent<Image>().color = Color.white;
			S4Level[1].SetActive(false);
			S4LevelLock[0].SetActive(true);
		}
		//S4Level[1]
		if (PlayerPrefs.GetInt ("S4Level3") == 1) {
			//=colour
			S4Level[1].GetComponent<Image>().color = Color.yellow;
			S4Level[2].SetActive(true);
			//=level lock
			S4LevelLock[1].SetActive(false);
			//completed level no
			S4LevelCopleted = 2;
		} else {
			//=colour
			S4Level[1].GetComponent<Image>().color = Color.white;
			S4Level[2].SetActive(false);
			S4LevelLock[1].SetActive(true);
		}
		//S4Level[2]
		if (PlayerPrefs.GetInt ("S4Level4") == 1) {
			//=colour
			S4Level[2].GetComponent<Image>().color = Color.yellow;
			S4Level[3].SetActive(true);
			//=level lock
			S4LevelLock[2].SetActive(false);
			//completed level no
			S4LevelCopleted = 3;
		} else {
			//=colour
			S4Level[2].GetComponent<Image>().color = Color.white;
			S4Level[3].SetActive(false);
			S4LevelLock[2].SetActive(true);
		}
		//S4Level[3]
		if (PlayerPrefs.GetInt ("S4Level5") == 1) {
			//=colour
			S4Level[3].GetComponent<Image>().color = Color.yellow;
			S4Level[4].SetActive(true);
			//=level lock
			S4LevelLock[3].SetActive(false);
			//completed level no
			S4LevelCopleted = 4;
		} else {
			//=colour
			S4Level[3].GetComponent<Image>().color = Color.white;
			S4Level[4].SetActive(false);
			S4LevelLock[3].SetActive(true);
		}
		//S4Level[4]
		if (PlayerPrefs.GetInt ("S5unlock") == 1) {
			//=colour
			S4Level[4].GetComponent<Image>().color = Color.yellow;
			//completed level no
			S4LevelCopleted = 5;
		} else {
			//=colour
			S4Level[4].GetComponent<Image>().color = Color.white;
		}
		// Refreshes the labels after all four stages have been recounted this frame, so the text
		// matches the buttons drawn this frame.
		LevelCompleted ();
	}
	/// <summary>
	/// Builds each label from the stage's finished count, " / " and the length of that stage's
	/// button array. With three levels done and five buttons, stage 1 shows "3 / 5". Being public,
	/// UI events can also call it.
	/// </summary>
	public void LevelCompleted(){
		//==Stage1==
		S1LevelCopletedText.text = S1LevelCopleted.ToString () + " / " + S1Level.Length.ToString ();
		//==Stage2==
		S2LevelCopletedText.text = S2LevelCopleted.ToString () + " / " + S2Level.Length.ToString ();
		//==Stage3==
		S3LevelCopletedText.text = S3LevelCopleted.ToString () + " / " + S3Level.Length.ToString ();
		//==Stage4==
		S4LevelCopletedText.text = S4LevelCopleted.ToString () + " / " + S4Level.Length.ToString ();
	}
	//==S1 level select==
	public void S1LevelSelect(int LevelNo){
		//==complete index==
		MenuManager.Complete = 1;
		// Plays the click at half volume. This object needs its own AudioSource and MenuManager,
		// since both are fetched with GetComponent.
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		// LevelNo is the stage digit followed by the level digit, so stage 1 accepts 11 to 15. Any
		// other number only plays the click and sets Complete, and loads nothing.
		switch(LevelNo){
		case 11:
			// Static, so the chosen code can still be read after the scene changes.
			LevelSelected =LevelNo;
			//=active loading panel=
			GetComponent<MenuManager>().Panel="Loadingpanel";
			// The analytics screen log is skipped when no instance exists, and the level still
			// loads.
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage1 Level1 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			break;
		case 12:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage1 Level2 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			// Assigning Panel starts nothing directly. MenuManager.Update sees the new value on
			// its next frame, fills the loading image and then loads the GamePlay scene.
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 13:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage1 Level3 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 14:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage1 Level4 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 15:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage1 Level5 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		}
	}
	//==S2 level select==
	public void S2LevelSelect(int LevelNo){
		// Same flow as S1LevelSelect for codes 21 to 25. Complete = 2 makes MenuManager.Start open
		// stage 2's selection panel the next time the menu scene starts.
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		//==complete index==
		MenuManager.Complete = 2;
		switch(LevelNo){
		case 21:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage2 Level1 loaded");
			}
			GetComponent<MenuManager>().Panel="Loadingpanel";
			AdsManager.Instance.ShowInterstitial ();
			break;

		case 22:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage2 Level2 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 23:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage2 Level3 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 24:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage2 Level4 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 25:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage2 Level5 loaded");
			}

			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";

			break;
		}
	}
	//==S3 level select==
	public void S3LevelSelect(int LevelNo){
		//==complete index==

		MenuManager.Complete = 3;
		// Same flow for stage 3 codes 31 to 35, with Complete = 3 so the menu reopens stage 3's
		// panel.
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		switch(LevelNo){
		case 31:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage3 Level1 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 32:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage3 Level2 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 33:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage3 Level3 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 34:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage3 Level4 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 35:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage3 Level5 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		}
	}
	
	//==S4 level select==
	public void S4LevelSelect(int LevelNo){
		//==complete index==
		MenuManager.Complete = 4;
		// Same flow for stage 4 codes 41 to 45, with Complete = 4 so the menu reopens stage 4's
		// panel.
		GetComponent<AudioSource>().PlayOneShot (ButtonPress,0.5f);
		switch(LevelNo){
		case 41:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage4 Level1 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 42:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage4 Level2 loaded");
			}

			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 43:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage4 Level3 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 44:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage4 Level4 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		case 45:
			LevelSelected =LevelNo;
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Stage4 Level5 loaded");
			}
			AdsManager.Instance.ShowInterstitial ();
			GetComponent<MenuManager>().Panel="Loadingpanel";
			break;
		}
	}
}
