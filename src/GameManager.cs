/*
 * Runs one archery level or endless session inside a scene. Start reads the static selections
 * LevelSelection.LevelSelected and MenuManager.EndlessNo to place the player, give every gun its
 * ammo, set GoalScore and Timer, and instantiate that level's targets. Each frame, Update counts
 * Timer down, redraws the score, checks for game over or completion, and turns the Panel string
 * into the set of UI panels shown. Completion writes unlock flags to PlayerPrefs and starts a
 * delayed coroutine that changes Panel, so the result appears through Update's switch. Button
 * handlers call an ad method, play a click sound and set Panel before loading a scene or pausing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class GameManager : MonoBehaviour
{
	public GameObject GamePanel;
	public GameObject EscapePanel;
	public GameObject LevelCompletePanel;
	public GameObject GameOverPanel;
	public GameObject LoadingPanel;
	public GameObject PausePanel;
	public GameObject SessionCompletePanel;
	public GameObject ReviewPanel;
	public GameObject FinalLevel;
	public GameObject ReviewPanelArcadeLevel;
	/// <summary>
	/// Name of the panel Update's switch shows on every frame. A value matching no case leaves the
	/// panels as they are.
	/// </summary>
	public string Panel;
	
	public Text EScoreText;
	public Text HighScoreText;
	
	/// <summary>
	/// Loaded from PlayerPrefs in Start and saved again by UpdateScore whenever score passes it.
	/// Levels and endless sessions share this one key.
	/// </summary>
	public int HighScore;
	
	public GameObject starImg;
	public GameObject bulleyeImg;
	public GameObject chessImg;
	
	/// <summary>
	/// Start resets this to 0. UpdateScore shows it next to GoalScore/10 in levels, and alone in
	/// endless mode.
	/// </summary>
	public static int tenhit;
	
	public int score;
	/// <summary>
	/// Score a level needs for completion, set per level in Start. The endless branches don't set
	/// it.
	/// </summary>
	public int GoalScore;
	public Text Scoretext;
	public Text targetRemaintext;
	public Text CScoreText;
	public Text CTimeRemain;
	public Text OScoreText;
	public Text OTimeRemain;
	public Text Ptime;
	/// <summary>
	/// Seconds left, lowered by TimerF each frame. Both the game-over and completion tests treat 1
	/// or less as time up, not 0.
	/// </summary>
	public float Timer;
	public Text TimeText;
	public Image LoadingImage;
	
	public Text ammotext;
	public int Ammo;
	
	/// <summary>
	/// Start gives every gun in this array the level's ammo, and ArrowAdded adds one to each.
	/// </summary>
	public WeaponBehavior[]guns;
	public GameObject SingleBulleye;
	public GameObject SingleBulleyeTrans;
	public GameObject CombineBullEye;
	public GameObject CombineBullEyeTrans;
	public GameObject MovingTarget;
	public GameObject MovingtargetonStand;
	public GameObject ChessModle;
	public GameObject Fan;
	public GameObject Cart;
	public GameObject Rooler;
	public GameObject Star;
	public GameObject Stand;
	
	/// <summary>
	/// Start indexes these arrays with fixed numbers, so each must be at least that long: S1 up to
	/// index 4, S2 up to 5, S3 up to 7 and S4 up to 7.
	/// </summary>
	public GameObject[]S1BullEyeSwawnpoint;
	public GameObject[]S2BullEyeSwawnpoint;
	public GameObject[]S3BullEyeSwawnpoint;
	public GameObject[]S4BullEyeSwawnpoint;
	
	/// <summary>
	/// Index 0 to 3 is used by stages 1 to 4, and indices 1 and 2 by the endless layouts.
	/// </summary>
	public GameObject[]PlayerSpawnPoint;
	public GameObject player;
	
	public AudioClip ButtonPress;
	public AudioClip GameOverSound;
	public AudioClip LevelCompleteSound;
	/// <summary>
	/// One-shot latch, set true in Start. The first completion, session-end or game-over sound
	/// clears it, so later frames play nothing and don't repeat the completion work.
	/// </summary>
	public bool AudioPlay;
	/// <summary>
	/// When true, Update resets the Force and Power sliders for one frame and clears this flag
	/// instead of calling Slider.
	/// </summary>
	public static bool ArrowFired;
	
	public Slider Force;
	public Slider Power;
	public Text SliderValue;
	public InputControl inputControlScript;
	/// <summary>
	/// Its ammo decides the game-over test in levels, and Slider fires and un-pulls it.
	/// </summary>
	public WeaponBehavior WeaponFire;
	public GameObject FireButton;
	
	/// <summary>
	/// Set in Start and never read.
	/// </summary>
	bool once;
	/// <summary>
	/// True from Start. Complete and SeessionComplete show their review panel only while it is true
	/// and then clear it, so this happens at most once per scene load.
	/// </summary>
	public bool togel;
	
	private void Awake()
	{
		
		
	}
	// Use this for initialization
	void Start()
	{
						
		once = true;
		togel = true;
		// Time.timeScale is global and survives a scene load. Because the pausing panels set it to
		// 0, a scene reached from one of them would stay frozen without this line.
		Time.timeScale = 1;
		ArrowFired = false;
		AudioPlay = true;
		// PlayerPrefs.GetInt returns 0 when the key has never been saved.
		HighScore = PlayerPrefs.GetInt("HighScore");
		
		
		score = 0;
		tenhit = 0;
		// Draws the zeroed score before the first Update.
		UpdateScore();
		
		
		// Endless sessions use LevelSelected 0, and EndlessNo picks one of two layouts.
		// NextSession swaps between 1 and 2. This layout uses spawn point 2 and the stand at S3
		// point 7.
		if(MenuManager.EndlessNo == 2 && LevelSelection.LevelSelected == 0)
		{
			player.transform.rotation = PlayerSpawnPoint[2].transform.rotation;
			player.transform.position = PlayerSpawnPoint[2].transform.position;
			bulleyeImg.SetActive(true);
			// The inner loop already covers the whole array, so the outer foreach only repeats it.
			// Every gun still ends at 200, and the same pattern in each block below gives every
			// gun exactly that block's number.
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 200;
				}
			}
			// 100 seconds and no goal. Endless play ends only on time.
			Timer = 100;
			Instantiate(Stand, S3BullEyeSwawnpoint[7].transform.position, S3BullEyeSwawnpoint[7].transform.rotation);
			
		}
		
		
		if(MenuManager.EndlessNo == 1 && LevelSelection.LevelSelected == 0)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 200;
				}
			}
			Timer = 100;
			
			// Only the position is moved here, so the player keeps the rotation it has in the
			// scene.
			player.transform.position = PlayerSpawnPoint[1].transform.position;
			bulleyeImg.SetActive(true);
			Instantiate(Stand,S2BullEyeSwawnpoint[5].transform.position,S2BullEyeSwawnpoint[5].transform.rotation);
		}
		
		// Levels are numbered stage times ten plus level, 11 to 45. Each block sets ammo, goal,
		// time, the stage's PlayerSpawnPoint, a HUD icon and its targets. Any other nonzero value
		// matches no block and leaves the inspector values.
		if(LevelSelection.LevelSelected == 11)
		{
			player.transform.position = PlayerSpawnPoint[0].transform.position;
			player.transform.rotation = PlayerSpawnPoint[0].transform.rotation;
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 10;
				}
			}
			GoalScore = 30;
			Timer = 40;
			
			bulleyeImg.SetActive(true);
			
			// Three targets, one at each of S1 points 0, 1 and 2.
			for(int i = 0; i < 3; i++)
			{
				Instantiate(SingleBulleye, S1BullEyeSwawnpoint[i].transform.position, S1BullEyeSwawnpoint[i].transform.rotation);	
			}
		}
		
		if(LevelSelection.LevelSelected == 12)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 10;
				}
			}
			GoalScore = 20;
			Timer = 30;
			
			player.transform.position= PlayerSpawnPoint[0].transform.position;
			player.transform.rotation = PlayerSpawnPoint[0].transform.rotation;
			bulleyeImg.SetActive(true);
			Instantiate (SingleBulleyeTrans, S1BullEyeSwawnpoint[0].transform.position, S1BullEyeSwawnpoint[0].transform.rotation);
			// Both targets come from S1 point 0. The second is shifted by (-2, 0, 4) so the two
			// don't overlap.
			Instantiate (SingleBulleyeTrans, S1BullEyeSwawnpoint[0].transform.position + new Vector3(-2,0,4), S1BullEyeSwawnpoint[0].transform.rotation);
						
		}
		
		if(LevelSelection.LevelSelected == 13)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 10;
				}
			}
			GoalScore = 50;
			Timer = 60;
			player.transform.position= PlayerSpawnPoint[0].transform.position;
			player.transform.rotation = PlayerSpawnPoint[0].transform.rotation;
			bulleyeImg.SetActive(true);
			
			Instantiate ( Fan, S1BullEyeSwawnpoint[3].transform.position, S1BullEyeSwawnpoint[3].transform.rotation);
		}
		
		if(LevelSelection.LevelSelected == 14)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 9;
				}
			}
			GoalScore = 40;
			Timer = 60;
			player.transform.position= PlayerSpawnPoint[0].transform.position;
			player.transform.rotation = PlayerSpawnPoint[0].transform.rotation;
			bulleyeImg.SetActive(true);
			
			Instantiate( MovingTarget, S1BullEyeSwawnpoint[4].transform.position, S1BullEyeSwawnpoint[4].transform.rotation);
		}
		
		
		if(LevelSelection.LevelSelected == 15)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 12;
				}
			}
			GoalScore = 80;
			Timer = 60;
			player.transform.position= PlayerSpawnPoint[0].transform.position;
			player.transform.rotation = PlayerSpawnPoint[0].transform.rotation;
			bulleyeImg.SetActive(true);
			
			Instantiate( MovingTarget, S1BullEyeSwawnpoint[4].transform.position, S1BullEyeSwawnpoint[4].transform.rotation);
			// Same point as the first moving target, raised 5 units.
			Instantiate( MovingTarget, S1BullEyeSwawnpoint[4].transform.position + new Vector3(0,5f,0), S1BullEyeSwawnpoint[4].transform.rotation);
		}
		
		// Scene2 start
		
		if(LevelSelection.LevelSelected == 21)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 15;
				}
			}
			GoalScore = 60;
			Timer = 60;
			player.transform.position= PlayerSpawnPoint[1].transform.position;
			player.transform.rotation = PlayerSpawnPoint[1].transform.rotation;
			bulleyeImg.SetActive(true);
			
			Instantiate(Stand,S2BullEyeSwawnpoint[5].transform.position,S2BullEyeSwawnpoint[5].transform.rotation);
		}
		
		if(LevelSelection.LevelSelected == 22)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 15;
				}
			}
			GoalScore = 80;
			Timer = 80;
			player.transform.position= PlayerSpawnPoint[1].transform.position;
			player.transform.rotation = PlayerSpawnPoint[1].transform.rotation;
			bulleyeImg.SetActive(true);
			
			Instantiate(Stand,S2BullEyeSwawnpoint[5].transform.position,S2BullEyeSwawnpoint[5].transform.rotation);
		}
		
		if(LevelSelection.LevelSelected == 23)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 10;
				}
			}
			GoalScore = 40;
			Timer = 60;
			player.transform.position= PlayerSpawnPoint[1].transform.position;
			player.transform.rotation = PlayerSpawnPoint[1].transform.rotation;
			// Levels with the Rooler target show the star icon instead of the bullseye.
			starImg.SetActive(true);
			
			Instantiate( Rooler, S2BullEyeSwawnpoint[3].transform.position, S2BullEyeSwawnpoint[3].transform.rotation);
		}
		
		if(LevelSelection.LevelSelected == 24)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 15;
				}
			}
			GoalScore = 80;
			Timer = 80;
			player.transform.position= PlayerSpawnPoint[1].transform.position;
			player.transform.rotation = PlayerSpawnPoint[1].transform.rotation;
			starImg.SetActive(true);
			
			Instantiate( Rooler, S2BullEyeSwawnpoint[3].transform.position, S2BullEyeSwawnpoint[3].transform.rotation);
			Instantiate( MovingtargetonStand, S2BullEyeSwawnpoint[4].transform.position, S2BullEyeSwawnpoint[4].transform.rotation);
			
		}
		
		if(LevelSelection.LevelSelected == 25)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 20;
				}
			}
			GoalScore = 120;
			Timer = 80;
			player.transform.position= PlayerSpawnPoint[1].transform.position;
			player.transform.rotation = PlayerSpawnPoint[1].transform.rotation;
			starImg.SetActive(true);
						
			Instantiate( Rooler, S2BullEyeSwawnpoint[3].transform.position, S2BullEyeSwawnpoint[3].transform.rotation);
			Instantiate( MovingtargetonStand, S2BullEyeSwawnpoint[4].transform.position, S2BullEyeSwawnpoint[4].transform.rotation);
			// A second Rooler, offset (10, 0, 60) from S2 point 3.
			Instantiate( Rooler, S2BullEyeSwawnpoint[3].transform.position + new Vector3(10,0,60), S2BullEyeSwawnpoint[3].transform.rotation);
		}
		
		
		//       Stage3 Start
		
		if(LevelSelection.LevelSelected == 31)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 8;
				}
			}
			GoalScore = 40;
			Timer = 60;
			player.transform.position= PlayerSpawnPoint[2].transform.position;
			player.transform.rotation = PlayerSpawnPoint[2].transform.rotation;
			starImg.SetActive(true);
			
			Instantiate( Rooler, S3BullEyeSwawnpoint[0].transform.position, S3BullEyeSwawnpoint[0].transform.rotation);
		}
		
		
		if(LevelSelection.LevelSelected == 32)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 4;
				}
			}
			GoalScore = 30;
			Timer = 40;
			player.transform.position= PlayerSpawnPoint[2].transform.position;
			// Only the position is set, so rotation stays as placed in the scene.
			starImg.SetActive(true);
			
			// i runs 1 to 3, placing three stars at S3 points 1, 2 and 3. Point 0 is left to level
			// 31.
			for(int i = 1; i < 4; i++)
			{
				Instantiate(Star, S3BullEyeSwawnpoint[i].transform.position, S3BullEyeSwawnpoint[i].transform.rotation);
			}
			
		}
		
		if(LevelSelection.LevelSelected == 33)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 8;
				}
			}
			GoalScore = 50;
			Timer = 60;
			
			player.transform.position= PlayerSpawnPoint[2].transform.position;
			player.transform.rotation = PlayerSpawnPoint[2].transform.rotation;
			bulleyeImg.SetActive(true);
			
			Instantiate ( Fan, S3BullEyeSwawnpoint[4].transform.position, S3BullEyeSwawnpoint[4].transform.rotation);
		}
		
		
		
		if(LevelSelection.LevelSelected == 34)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 13;
				}
			}
			GoalScore = 80;
			Timer = 60;
			
			player.transform.position= PlayerSpawnPoint[2].transform.position;
			player.transform.rotation = PlayerSpawnPoint[2].transform.rotation;
			bulleyeImg.SetActive(true);
			
			// Two moving targets, at S3 points 5 and 6.
			for(int i = 5; i < 7; i++)
			{
				Instantiate ( MovingTarget, S3BullEyeSwawnpoint[i].transform.position, S3BullEyeSwawnpoint[i].transform.rotation);
			}
			
		}
		
		
		if(LevelSelection.LevelSelected == 35)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 15;
				}
			}
			GoalScore = 130;
			Timer = 60;
			
			player.transform.position= PlayerSpawnPoint[2].transform.position;
			player.transform.rotation = PlayerSpawnPoint[2].transform.rotation;
			bulleyeImg.SetActive(true);
			for(int i = 5; i < 7; i++)
			{
				Instantiate ( MovingTarget, S3BullEyeSwawnpoint[i].transform.position, S3BullEyeSwawnpoint[i].transform.rotation);
			}
			Instantiate ( Fan, S3BullEyeSwawnpoint[4].transform.position, S3BullEyeSwawnpoint[4].transform.rotation);
		}
		
		//Stage4 Start
		
		if(LevelSelection.LevelSelected == 41)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 8;
				}
			}
			GoalScore = 60;
			Timer = 60;
			
			player.transform.position= PlayerSpawnPoint[3].transform.position;
			player.transform.rotation = PlayerSpawnPoint[3].transform.rotation;
			chessImg.SetActive(true);
			// Six chess targets, at S4 points 0 to 5. Point 6 holds the cart and point 7 the
			// moving target in later levels.
			for(int i= 0; i<6; i++)
			{
			Instantiate( ChessModle, S4BullEyeSwawnpoint[i].transform.position, S4BullEyeSwawnpoint[i].transform.rotation);
			}
		}
		
		if(LevelSelection.LevelSelected == 42)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 8;
				}
			}
			GoalScore = 30;
			Timer = 60;
		
			player.transform.position= PlayerSpawnPoint[3].transform.position;
			player.transform.rotation = PlayerSpawnPoint[3].transform.rotation;
			chessImg.SetActive(true);
			
			Instantiate ( Cart, S4BullEyeSwawnpoint[6].transform.position, S4BullEyeSwawnpoint[6].transform.rotation);
		}

		if(LevelSelection.LevelSelected == 43)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 15;
				}
			}	
			GoalScore = 90;
			Timer = 100;
			
			player.transform.position= PlayerSpawnPoint[3].transform.position;
			player.transform.rotation = PlayerSpawnPoint[3].transform.rotation;
			chessImg.SetActive(true);
			
			Instantiate( Cart, S4BullEyeSwawnpoint[6].transform.position, S4BullEyeSwawnpoint[6].transform.rotation);
			for(int i= 0; i<6; i++)
			{
			Instantiate ( ChessModle, S4BullEyeSwawnpoint[i].transform.position, S4BullEyeSwawnpoint[i].transform.rotation);
			}
		}
		
		if(LevelSelection.LevelSelected == 44)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 12;
				}
			}
			GoalScore = 70;
			Timer = 80;
			
			player.transform.position= PlayerSpawnPoint[3].transform.position;
			player.transform.rotation = PlayerSpawnPoint[3].transform.rotation;
			chessImg.SetActive(true);
			
			Instantiate( Cart, S4BullEyeSwawnpoint[6].transform.position, S4BullEyeSwawnpoint[6].transform.rotation);
			Instantiate( MovingTarget, S4BullEyeSwawnpoint[7].transform.position, S4BullEyeSwawnpoint[7].transform.rotation);
		}
		
		if(LevelSelection.LevelSelected == 45)
		{
			foreach(WeaponBehavior w in guns)
			{
				for(int i = 0; i < guns.Length; i++)
				{
					guns[i].ammo = 15;
				}
			}
			GoalScore = 110;
			Timer = 80;
			
			player.transform.position= PlayerSpawnPoint[3].transform.position;
			player.transform.rotation = PlayerSpawnPoint[3].transform.rotation;
			chessImg.SetActive(true);
			
			Instantiate( Cart, S4BullEyeSwawnpoint[6].transform.position, S4BullEyeSwawnpoint[6].transform.rotation);
			// Two moving targets, offset 10 units along x and along z from S4 point 7, instead of
			// one placed on the point.
			Instantiate( MovingTarget, S4BullEyeSwawnpoint[7].transform.position + new Vector3(10,0,0), S4BullEyeSwawnpoint[7].transform.rotation);
			Instantiate( MovingTarget, S4BullEyeSwawnpoint[7].transform.position + new Vector3(0,0,10), S4BullEyeSwawnpoint[7].transform.rotation);
		}
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// While a shot is charging, Slider runs. A set ArrowFired instead snaps Force back to 10
		// and Power to 0 for one frame.
		if(!ArrowFired)
		Slider();
		else
		{
			Force.value = 10;
			Power.value = 0;
			ArrowFired = false;
		}
		
		// Time.deltaTime is 0 while timeScale is 0, so the countdown holds still behind the
		// pausing panels even though Update keeps running.
		TimerF();	
		// Repeated every frame, so any direct change to score or tenhit shows up within one frame.
		UpdateScore();	
		
		if(!MenuManager.Endless)
		{
			// && binds tighter than ||, so this reads: time up, or (below goal and WeaponFire has
			// no ammo). Example: GoalScore 30, score 20, ammo 0 ends the level. Nothing latches
			// this branch, so an Over coroutine starts on each frame while it holds.
			if (Timer <= 1 || GoalScore > score && WeaponFire.ammo == 0)
			{
				StartCoroutine("Over");
			}
			// This stays true on every later frame, so AudioPlay keeps the sound, the unlock writes
			// and Complete to the first one.
			if (Timer > 1 && score >= GoalScore && AudioPlay)
			{
				// Completion needs Timer above 1, so it can't be true on the same frame that the
				// time-up part of the game-over test is.
				GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound, 0.7f);
				AudioPlay = false;
				print("Completed");
				StartCoroutine("Complete");
							
				// Levels 1 to 4 of a stage set the next level's unlock flag and the stage's
				// completed count to the level number. Level 5 unlocks the next stage instead.
				if(LevelSelection.LevelSelected == 11)
				{
					PlayerPrefs.SetInt("S1Level2", 1);
					PlayerPrefs.SetInt("S1LevelCompleted", 1);
					
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage1 Level1Completed");
					}
				}
				if(LevelSelection.LevelSelected == 12)
				{
					PlayerPrefs.SetInt("S1Level3", 1);
					PlayerPrefs.SetInt("S1LevelCompleted", 2);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage1 Level2 completed");
					}
				}
				
				if(LevelSelection.LevelSelected == 13)
				{
					PlayerPrefs.SetInt("S1Level4", 1);
					PlayerPrefs.SetInt("S1LevelCompleted", 3);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage1 Level3 completed");
					}
				}
				
				if(LevelSelection.LevelSelected == 14)
				{
					PlayerPrefs.SetInt("S1Level5", 1);
					PlayerPrefs.SetInt("S1LevelCompleted", 4);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage1 Level4 completed");
					}
				}
				if(LevelSelection.LevelSelected == 15)
				{
					PlayerPrefs.SetInt("S2unlock",1);
					// Level 5 of stages 1 to 3 also saves a SceneScrol value for the menu. Level
					// 45 saves none.
					PlayerPrefs.SetFloat("SceneScrol", 0.697f);
					
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage1 Level5 completed");
					}
					// next() logs a stage screen only for values 1 to 4, so 5 skips that logging.
					// Menu sets it back to 0.
					MenuManager.Complete = 5;
				}
				
				//Scene2
				
				if(LevelSelection.LevelSelected == 21)
				{
					PlayerPrefs.SetInt("S2Level2", 1);
					PlayerPrefs.SetInt("S2LevelCompleted", 1);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage2 Level1 completed");
					}
				}
				if(LevelSelection.LevelSelected == 22)
				{
					PlayerPrefs.SetInt("S2Level3", 1);
					PlayerPrefs.SetInt("S2LevelCompleted", 2);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage2 Level2 completed");
					}
				}
				if(LevelSelection.LevelSelected == 23)
				{
					PlayerPrefs.SetInt("S2Level4", 1);
					PlayerPrefs.SetInt("S2LevelCompleted", 3);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage2 Level3 completed");
					}
				}
				if(LevelSelection.LevelSelected == 24)
				{
					PlayerPrefs.SetInt("S2Level5", 1);
					PlayerPrefs.SetInt("S2LevelCompleted", 4);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage2 Level4 completed");
					}
				}
				if(LevelSelection.LevelSelected == 25)
				{
					PlayerPrefs.SetInt("S3unlock",1);
					PlayerPrefs.SetFloat("SceneScrol", 0.37f);
					
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage2 Level5 completed");
					}
					MenuManager.Complete = 5;
				}
				
				
				//Scene3
				
				if(LevelSelection.LevelSelected == 31)
				{
					PlayerPrefs.SetInt("S3Level2", 1);
					PlayerPrefs.SetInt("S3LevelCompleted", 1);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage3 Level1 completed");
					}
				}
				if(LevelSelection.LevelSelected == 32)
				{
					PlayerPrefs.SetInt("S3Level3", 1);
					PlayerPrefs.SetInt("S3LevelCompleted", 2);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage3 Level2 completed");
					}
				}
				if(LevelSelection.LevelSelected == 33)
				{
					PlayerPrefs.SetInt("S3Level4", 1);
					PlayerPrefs.SetInt("S3LevelCompleted", 3);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage3 Level3 completed");
					}
					
				}
				if(LevelSelection.LevelSelected == 34)
				{
					PlayerPrefs.SetInt("S3Level5", 1);
					PlayerPrefs.SetInt("S3LevelCompleted", 4);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage3 Level4 completed");
					}
				}
				if(LevelSelection.LevelSelected == 35)
				{
					PlayerPrefs.SetInt("S4unlock", 1);
					PlayerPrefs.SetFloat("SceneScrol", 0.04500006f);
					
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage3 Level5 completed");
					}
					MenuManager.Complete = 5;
				}
				
				//Scene4
					if(LevelSelection.LevelSelected == 41)
				{
					PlayerPrefs.SetInt("S4Level2", 1);
					PlayerPrefs.SetInt("S4LevelCompleted", 1);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage4 Level1 completed");
					}
				}
				if(LevelSelection.LevelSelected == 42)
				{
					PlayerPrefs.SetInt("S4Level3", 1);
					PlayerPrefs.SetInt("S4LevelCompleted", 2);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage4 Level2 completed");
					}
				}
				if(LevelSelection.LevelSelected == 43)
				{
					PlayerPrefs.SetInt("S4Level4", 1);
					PlayerPrefs.SetInt("S4LevelCompleted", 3);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage4 Level3 completed");
					}
				}
				if(LevelSelection.LevelSelected == 44)
				{
					PlayerPrefs.SetInt("S4Level5", 1);
					PlayerPrefs.SetInt("S4LevelCompleted", 4);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage4 Level4 completed");
					}
				}
				if(LevelSelection.LevelSelected == 45)
				{
					// The last level writes only this flag: no completed count and no SceneScrol.
					PlayerPrefs.SetInt("S5unlock",1);
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Stage4 Level5 completed");
					}
					MenuManager.Complete = 5;
				}
																
			}
		}
		
		
		
		//Endless
		
		if(MenuManager.Endless)
		{
			// Endless has no goal or ammo limit. It ends only on time, and always as a session
			// complete. AudioPlay keeps it to the first frame, since the session panel doesn't stop
			// time.
			if (Timer <= 1 && AudioPlay)
			{
				// StartCoroutine by string needs the name to match the method exactly, including
				// its spelling.
				StartCoroutine("SeessionComplete");
				if(GoogleAnalytics.instance)
				{
					GoogleAnalytics.instance.LogScreen("Arcade stage  completed");
				}
				GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound, 0.7f);
				AudioPlay = false;
			}
		}
		
		// Runs on every frame, so panel visibility and the result texts are set again from Panel
		// each time. Anything else that shows or hides these panels is overwritten on the next
		// frame.
		switch (Panel)
		{
			// The gameplay panel leaves timeScale alone, so returning to it needs Resume or Start
			// to unfreeze time.
			case "GamePanel":
				GamePanel.SetActive(true);
				EscapePanel.SetActive(false);
				LevelCompletePanel.SetActive(false);
				GameOverPanel.SetActive(false);
				LoadingPanel.SetActive(false);
				PausePanel.SetActive(false);
				SessionCompletePanel.SetActive(false);
				break;
				
			case "EscapePanel":
				// Pausing-type panels freeze time. Resume, or a new Start, puts timeScale back to 1.
				Time.timeScale = 0;
				GamePanel.SetActive(false);
				EscapePanel.SetActive(true);
				LevelCompletePanel.SetActive(false);
				GameOverPanel.SetActive(false);
				LoadingPanel.SetActive(false);
				PausePanel.SetActive(false);
				SessionCompletePanel.SetActive(false);
				break;
				
			// Timer is frozen here because timeScale is 0, so the remaining time shown holds
			// steady.
			case "LevelCompletePanel":
				Time.timeScale = 0;
				GamePanel.SetActive(false);
				EscapePanel.SetActive(false);
				LevelCompletePanel.SetActive(true);
				GameOverPanel.SetActive(false);
				LoadingPanel.SetActive(false);
				PausePanel.SetActive(false);
				SessionCompletePanel.SetActive(false);
				CScoreText.text = "YOUR SCORES : " + score;
				// Timer is rounded to the nearest whole second. Example: 12.6 shows as 13.
				CTimeRemain.text = "TIME REMAINING : " + Mathf.RoundToInt(Timer);
				
				break;
				
			case "PausePanel":
				Time.timeScale = 0;
				GamePanel.SetActive(false);
				EscapePanel.SetActive(false);
				LevelCompletePanel.SetActive(false);
				GameOverPanel.SetActive(false);
				LoadingPanel.SetActive(false);
				PausePanel.SetActive(true);
				SessionCompletePanel.SetActive(false);
				Ptime.text = "YOU HAVE PAUSED THE GAME YOU CAN PLAY  " + Mathf.RoundToInt(Timer) + " sec MORE";
				break;
				
				
			case "GameOverPanel":
				Time.timeScale = 0;
				GamePanel.SetActive(false);
				EscapePanel.SetActive(false);
				LevelCompletePanel.SetActive(false);
				GameOverPanel.SetActive(true);
				LoadingPanel.SetActive(false);
				PausePanel.SetActive(false);
				SessionCompletePanel.SetActive(false);
				OScoreText.text="YOUR SCORES : " + score;
				// Always shows 0, whether the level ended on time or on ammo.
				OTimeRemain.text = "TIME REMAINING : " + 0;
				break;
				
			// The loading and session-complete panels don't change timeScale. Time keeps whatever
			// value it had when they were selected.
			case "LoadingPanel":
				GamePanel.SetActive(false);
				EscapePanel.SetActive(false);
				LevelCompletePanel.SetActive(false);
				GameOverPanel.SetActive(false);
				LoadingPanel.SetActive(true);
				PausePanel.SetActive(false);
				SessionCompletePanel.SetActive(false);
				break;
				
				
			case "SessionCompletePanel":
				GamePanel.SetActive(false);
				EscapePanel.SetActive(false);
				LevelCompletePanel.SetActive(false);
				GameOverPanel.SetActive(false);
				LoadingPanel.SetActive(false);
				PausePanel.SetActive(false);
				SessionCompletePanel.SetActive(true);
				EScoreText.text = "YOUR SCORES : " + score;
				// HighScore already includes this session, since UpdateScore raises it as soon as
				// score passes it.
				HighScoreText.text = "HIGH SCORE : " + HighScore;
				break;
				
			
				
		}
	}

	/// <summary>
	/// Adds to score, which may lower it if the value is negative, and redraws right away instead
	/// of waiting for Update.
	/// </summary>
	public void AddScore(int newscore)
	{
		score += newscore;
		UpdateScore();
	}

	void UpdateScore()
	{
		// Endless mode shows raw counts, and levels show progress against the goal. GoalScore/10
		// is integer division. Example: goal 35 shows "tenhit / 3".
		if(LevelSelection.LevelSelected == 0)
		{
			Scoretext.text = "SCORE :" + score;
			targetRemaintext.text = "   " + tenhit;
		}
		else
		{
			Scoretext.text = "SCORE :" + score + "/" + GoalScore;
			targetRemaintext.text = "   " + tenhit + " / " + GoalScore/10;
			
		}
		
		// Saved at the moment it is passed, not at the end, so a level that is quit or failed
		// still keeps the new high score.
		if(score > HighScore)
		{
			HighScore = score;
			PlayerPrefs.SetInt("HighScore", HighScore);
		}
	}


	/// <summary>
	/// Lowers Timer by the scaled frame time, then formats it. Example: 75.4 gives minutes 1 and
	/// seconds round(15.4) = 15, shown as "TIME:1:15". Seconds are not zero-padded (65 shows as
	/// "TIME:1:5"), and 59.6 shows as "TIME:0:60".
	/// </summary>
	void TimerF()
	{
		Timer -= Time.deltaTime;


		float minutes = Mathf.Floor(Timer / 60);
		float seconds = Mathf.RoundToInt(Timer % 60);
		TimeText.text = "TIME:" + minutes + ":" + seconds;
	}

	/// <summary>
	/// Adds one arrow to every gun.
	/// </summary>
	public void ArrowAdded()
	{
		foreach(WeaponBehavior w in guns)
		{
			w.ammo ++;
		}
	}

	

	/// <summary>
	/// The parity of LevelSelected picks which of the two AdsManager methods runs, and endless (0)
	/// counts as even. The panel changes to loading while the current scene reloads in the
	/// background, and Start then resets all state.
	/// </summary>
	public void Restart()
	{
		if (LevelSelection.LevelSelected % 2 == 0)
		{
			AdsManager.Instance.HeyzapUnityAdmob();
		}
		else
		{
			AdsManager.Instance.UnityHeyzapAdmob();
		}
		GetComponent<AudioSource>().PlayOneShot(ButtonPress, 0.5f);
		Panel = "LoadingPanel";
		Application.LoadLevelAsync(Application.loadedLevel);
	}

	/// <summary>
	/// Toggles EndlessNo so the reloaded scene builds the other endless layout. Any value other
	/// than 1 or 2 is left unchanged. The load is synchronous, unlike Restart's.
	/// </summary>
	public void NextSession()
	{
		if (LevelSelection.LevelSelected % 2 == 0)
		{
			AdsManager.Instance.HeyzapUnityAdmob();
		}
		else
		{
			AdsManager.Instance.UnityHeyzapAdmob();
		}
		GetComponent<AudioSource>().PlayOneShot(ButtonPress, 0.5f);
		Panel = "LoadingPanel";
		if(MenuManager.EndlessNo == 1)
		{
			MenuManager.EndlessNo = 2;
		}
		else if(MenuManager.EndlessNo == 2)
		{
			MenuManager.EndlessNo = 1;
		}
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Clears MenuManager.Complete before returning to the Menu scene, so a stage-complete value
	/// set by a finished level doesn't carry over.
	/// </summary>
	public void Menu()
	{
		if (LevelSelection.LevelSelected % 2 == 0)
		{
			AdsManager.Instance.HeyzapUnityAdmob();
		}
		else
		{
			AdsManager.Instance.UnityHeyzapAdmob();
		}
		MenuManager.Complete = 0;
		GetComponent<AudioSource>().PlayOneShot(ButtonPress, 0.5f);
		Panel = "LoadingPanel";
		
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("main menu loaded");
		}
		
		Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// Always calls the same ad method, whatever the level's parity. Time freezes on the next
	/// Update, when the switch reaches the PausePanel case.
	/// </summary>
	public void Pause()
	{
		AdsManager.Instance.HeyzapUnityAdmob();
		GetComponent<AudioSource>().PlayOneShot(ButtonPress, 0.5f);
		Panel = "PausePanel";
	}
	
	/// <summary>
	/// Complete values 1 to 4 only choose which stage screen is logged. Whatever the value, the
	/// Menu scene is loaded.
	/// </summary>
	public void next()
	{
		if (LevelSelection.LevelSelected % 2 == 0)
		{
			AdsManager.Instance.HeyzapUnityAdmob();
		}
		else
		{
			AdsManager.Instance.UnityHeyzapAdmob();
		}
		if(MenuManager.Complete == 1)
		{
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Stage1 Loaded");
			}
		}
		else if(MenuManager.Complete == 2)
		{
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Stage2 Loaded");
			}
		}
		else if(MenuManager.Complete == 3)
		{
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Stage3 Loaded");
			}
		}
		else if(MenuManager.Complete == 4)
		{
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Stage4 Loaded");
				
			}
		}
		
		GetComponent<AudioSource>().PlayOneShot(ButtonPress, 0.5f);
		Panel = "LoadingPanel";
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// timeScale is restored here because the GamePanel case in Update doesn't touch it.
	/// </summary>
	public void Resume()
	{
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(ButtonPress, 0.5f);
		Panel = "GamePanel";
	}
	
	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio+Works");
	}
	
	public void Rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplestudio.realshooting.archery3d.free");
	}
	
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the half-second delay runs only while time is unfrozen.
	/// Stage finales 15, 25 and 35 show the review panel once per load. Level 45 shows the final
	/// panel and hides the score and time texts before the complete panel opens.
	/// </summary>
	IEnumerator Complete()
	{
		yield return new WaitForSeconds(0.5f);
		
		
		if(LevelSelection.LevelSelected == 15 || LevelSelection.LevelSelected == 25 || LevelSelection.LevelSelected == 35)
		{
			if(togel)
			{
				ReviewPanel.SetActive(true);
				togel = false;
			}
		}
		else if(LevelSelection.LevelSelected == 45)
		{
			FinalLevel.SetActive(true);
			CScoreText.enabled = false;
			CTimeRemain.enabled = false;
		}
		
		Panel = "LevelCompletePanel";
		
	}
	
	/// <summary>
	/// Same half-second delay. The arcade review panel appears only on the first session end after
	/// a scene load, because togel stays false until the next Start.
	/// </summary>
	IEnumerator SeessionComplete()
	{
		yield return new WaitForSeconds(0.5f);
		
		if(togel)
		{
			ReviewPanelArcadeLevel.SetActive(true);
			togel = false;
		}
		
		Panel = "SessionCompletePanel";
	}
	
	/// <summary>
	/// The two-second delay lets a last arrow land before the level is judged lost. AudioPlay is
	/// shared with completion, so no game-over sound plays if a completion sound already cleared
	/// it.
	/// </summary>
	IEnumerator Over()
	{
		yield return new WaitForSeconds(2f);
		if (AudioPlay)
		{
			GetComponent<AudioSource>().PlayOneShot(GameOverSound, 0.7f);
			AudioPlay = false;
		}
		Panel = "GameOverPanel";
	}
	
	
	/// <summary>
	/// Charges a shot while inputControlScript.fireHold is set. Each frame Force falls by 0.025 and
	/// Power rises by 0.06, so a full charge from 10 takes 400 frames.
	/// </summary>
	public void Slider()
	{
		// Shows Force with one decimal, for example "7.5".
		SliderValue.text = Force.value.ToString("f1");
		
		if(inputControlScript.fireHold && Force.value > 0)
		{
			FireButton.SetActive(true);
			Force.value -= 0.025f;
			Power.value += 0.06f;
		}
		
		// This is an exact float comparison, so it fires only when the slider reports exactly 0,
		// for example when it stops at a minimum of 0. Clearing fireHold means the next shot needs
		// a fresh hold.
		if(Force.value == 0 && inputControlScript.fireHold)
		{	
			FireButton.SetActive(false);
			WeaponFire.Fire();
			WeaponFire.CancelWeaponPull();
			inputControlScript.fireHold = false;
		}
		
	}
}
