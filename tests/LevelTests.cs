using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>Each placed target as its prefab, the slot whose facing it has, and its offset from that slot.</summary>
	static string Targets (GameManager game)
	{
		// Row gives each slot a rotation from its running index i (S1 uses 4..11, S2 12..19, S3
		// 20..27, S4 28..35, spawn points 0..3), so no two slots share a facing; the name is the
		// row and the slot's place in it, as S2.5 for i = 17.
		var slots = new[] { game.S1BullEyeSwawnpoint, game.S2BullEyeSwawnpoint, game.S3BullEyeSwawnpoint, game.S4BullEyeSwawnpoint }
			.SelectMany ((row, s) => row.Select ((o, i) => (name: "S" + (s + 1) + "." + i, at: o.transform)));
		return string.Join (", ", PlayerLoop.Objects.Where (o => o.name.EndsWith ("(Clone)")).Select (o => {
			// Instantiate copies the rotation it is given, so facing identifies the slot even when
			// the copy was moved; First throws if a copy faces no slot.
			var slot = slots.First (x => x.at.rotation.Equals (o.transform.rotation));
			Vector3 p = o.transform.position, q = slot.at.position;
			// Exact struct equality decides whether an offset is printed; e.g. a copy two units
			// left of and four deeper than slot S1.0 reads "SingleBulleyeTrans S1.0+(-2, 0, 4)".
			return o.name.Replace ("(Clone)", " ") + slot.name + (p.Equals (q) ? "" : "+" + new Vector3 (p.x - q.x, p.y - q.y, p.z - q.z));
		}));
	}

	/// <summary>
	/// Columns: level id, layout (0 for staged levels, 1 or 2 for arcade), ammo, goal score, timer
	/// seconds, player spawn index, the one icon shown, and the placed targets.
	/// </summary>
	[Theory]
	[InlineData (11, 0, 10, 30, 40, 0, "bulleyeImg", "SingleBulleye S1.0, SingleBulleye S1.1, SingleBulleye S1.2")]
	[InlineData (12, 0, 10, 20, 30, 0, "bulleyeImg", "SingleBulleyeTrans S1.0, SingleBulleyeTrans S1.0+(-2, 0, 4)")]
	[InlineData (13, 0, 10, 50, 60, 0, "bulleyeImg", "Fan S1.3")]
	[InlineData (14, 0, 9, 40, 60, 0, "bulleyeImg", "MovingTarget S1.4")]
	[InlineData (15, 0, 12, 80, 60, 0, "bulleyeImg", "MovingTarget S1.4, MovingTarget S1.4+(0, 5, 0)")]
	[InlineData (21, 0, 15, 60, 60, 1, "bulleyeImg", "Stand S2.5")]
	[InlineData (22, 0, 15, 80, 80, 1, "bulleyeImg", "Stand S2.5")]
	[InlineData (23, 0, 10, 40, 60, 1, "starImg", "Rooler S2.3")]
	[InlineData (24, 0, 15, 80, 80, 1, "starImg", "Rooler S2.3, MovingtargetonStand S2.4")]
	[InlineData (25, 0, 20, 120, 80, 1, "starImg", "Rooler S2.3, MovingtargetonStand S2.4, Rooler S2.3+(10, 0, 60)")]
	[InlineData (31, 0, 8, 40, 60, 2, "starImg", "Rooler S3.0")]
	[InlineData (32, 0, 4, 30, 40, 2, "starImg", "Star S3.1, Star S3.2, Star S3.3")]
	[InlineData (33, 0, 8, 50, 60, 2, "bulleyeImg", "Fan S3.4")]
	[InlineData (34, 0, 13, 80, 60, 2, "bulleyeImg", "MovingTarget S3.5, MovingTarget S3.6")]
	[InlineData (35, 0, 15, 130, 60, 2, "bulleyeImg", "MovingTarget S3.5, MovingTarget S3.6, Fan S3.4")]
	[InlineData (41, 0, 8, 60, 60, 3, "chessImg", "ChessModle S4.0, ChessModle S4.1, ChessModle S4.2, ChessModle S4.3, ChessModle S4.4, ChessModle S4.5")]
	[InlineData (42, 0, 8, 30, 60, 3, "chessImg", "Cart S4.6")]
	[InlineData (43, 0, 15, 90, 100, 3, "chessImg", "Cart S4.6, ChessModle S4.0, ChessModle S4.1, ChessModle S4.2, ChessModle S4.3, ChessModle S4.4, ChessModle S4.5")]
	[InlineData (44, 0, 12, 70, 80, 3, "chessImg", "Cart S4.6, MovingTarget S4.7")]
	[InlineData (45, 0, 15, 110, 80, 3, "chessImg", "Cart S4.6, MovingTarget S4.7+(10, 0, 0), MovingTarget S4.7+(0, 0, 10)")]
	[InlineData (0, 1, 200, 0, 100, 1, "bulleyeImg", "Stand S2.5")]
	[InlineData (0, 2, 200, 0, 100, 2, "bulleyeImg", "Stand S3.7")]
	public void G1_StartSetsUpEachLevel (int id, int layout, int ammo, int goal, int timer, int spawn, string icon, string targets)
	{
		var game = Level (id, layout);
		Assert.Equal ((ammo, goal), (game.WeaponFire.ammo, game.GoalScore));
		// Loading the level has already run one frame, so the timer sits 1/60 s below its full
		// time; compared to three decimals.
		Assert.Equal (timer - Example.FrameTime, game.Timer, 3);
		Assert.Equal (game.PlayerSpawnPoint[spawn].transform.position, game.player.transform.position);
		// Exactly one of the three icons may be active.
		Assert.Equal (new[] { icon }, new[] { game.starImg, game.bulleyeImg, game.chessImg }.Where (o => o.activeSelf).Select (o => o.name));
		Assert.Equal (targets, Targets (game));
	}

	[Fact]
	public void G2_FullDrawFiresOneArrowAndTheBowIsReadyAgain ()
	{
		var game = Level (11);
		game.inputControlScript.fireHold = true;
		Frames (200);
		// After 200 held frames the arrow is not yet away; rounding to two places lets the
		// per-frame float steps compare exactly.
		Assert.Equal ((10, 5f, 12f), (game.WeaponFire.ammo, Rounded (game.Force.value), Rounded (game.Power.value)));
		Assert.True (game.FireButton.activeSelf);
		Frames (201);
		// By 401 frames the draw completes: one arrow leaves, Force drops to 0 and the hold is
		// released.
		Assert.Equal ((9, 0f, false), (game.WeaponFire.ammo, game.Force.value, game.inputControlScript.fireHold));
		Assert.False (game.FireButton.activeSelf);
		Frames (1);
		// One frame later the bow is reset, so a further Shoot spends a second arrow.
		Assert.Equal ((10f, 0f), (game.Force.value, game.Power.value));
		Shoot (game);
		Assert.Equal (8, game.WeaponFire.ammo);
	}

	static float Rounded (float f) { return System.MathF.Round (f, 2); }

	[Fact]
	public void G3_HudShowsTimeScoreAndTargets ()
	{
		var game = Level (21);
		// 900 frames are 15 s, so a 60 s level shows 0:45.
		Frames (900);
		Assert.Equal (("TIME:0:45", "SCORE :0/60", "   0 / 6"), (game.TimeText.text, game.Scoretext.text, game.targetRemaintext.text));
		game = Level (0, 1);
		// Arcade layouts have no goal, so score and target counts show no denominator.
		Assert.Equal (("SCORE :0", "   0"), (game.Scoretext.text, game.targetRemaintext.text));
	}

	[Fact]
	public void G4_AddScoreShowsAtOnceAndSavesAHigherHighScore ()
	{
		// A preset high score of 15 is kept after 10 points and replaced at 20.
		PlayerPrefs.SetInt ("HighScore", 15);
		var game = Level (11);
		game.AddScore (10);
		Assert.Equal (("SCORE :10/30", 15), (game.Scoretext.text, PlayerPrefs.GetInt ("HighScore")));
		game.AddScore (10);
		Assert.Equal (("SCORE :20/30", 20), (game.Scoretext.text, PlayerPrefs.GetInt ("HighScore")));
	}

	[Fact]
	public void G5_ReachingTheGoalCompletesTheLevel ()
	{
		var game = Level (11);
		game.AddScore (30);
		Frames (1);
		Assert.Equal ((1, 1), (PlayerPrefs.GetInt ("S1Level2"), PlayerPrefs.GetInt ("S1LevelCompleted")));
		Assert.Equal (new[] { "GamePanel" }, Shown (game));
		// The complete panel appears 40 frames after the goal; 42 frames (0.7 s) off 40 s leaves
		// 39.3 s, shown as 39.
		Frames (40);
		Assert.Equal (new[] { "LevelCompletePanel" }, Shown (game));
		Assert.Equal (("YOUR SCORES : 30", "TIME REMAINING : 39"), (game.CScoreText.text, game.CTimeRemain.text));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ((1, 1), (Printed ("sound: LevelCompleteSound"), Printed ("analytics: Stage1 Level1Completed")));
	}

	[Theory]
	[InlineData (15, "S2unlock")]
	[InlineData (45, "S5unlock")]
	public void G5_LastLevelOfAStageUnlocksTheNextAndOpensItsPanel (int id, string unlock)
	{
		var game = Level (id);
		game.AddScore (game.GoalScore);
		Frames (40);
		Assert.Equal ((1, 5), (PlayerPrefs.GetInt (unlock), MenuManager.Complete));
		// Only the last level of the final stage opens FinalLevel; the others open ReviewPanel and
		// keep the score texts enabled.
		Assert.Equal ((id == 15, id == 45), (game.ReviewPanel.activeSelf, game.FinalLevel.activeSelf));
		Assert.Equal (id == 15, game.CScoreText.enabled && game.CTimeRemain.enabled);
		Run ("Menu");
		Assert.Equal (new[] { "MenuPanel" }, Shown (Find<MenuManager> ()));
	}

	[Theory]
	[InlineData (12, false)]
	[InlineData (32, true)]
	public void G6_TimeOutOrNoArrowsLeftEndTheGame (int id, bool shootAll)
	{
		var game = Level (id);
		if (shootAll)
			for (int i = 0; i < 4; i++)
				Shoot (game);
		else
			Frames (29 * 60);
		Assert.Equal (new[] { "GamePanel" }, Shown (game));
		Frames (125);
		Assert.Equal (new[] { "GameOverPanel" }, Shown (game));
		Assert.Equal ("TIME REMAINING : 0", game.OTimeRemain.text);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Printed ("sound: GameOverSound"));
	}

	[Fact]
	public void G7_ArcadeEndsOnTimeOnlyAndNextSessionSwitchesLayout ()
	{
		var game = Level (0, 1);
		// With no arrows the arcade session still runs until its 100 s timer ends.
		game.WeaponFire.ammo = 0;
		game.AddScore (25);
		Frames (100 * 60);
		Assert.Equal (new[] { "SessionCompletePanel" }, Shown (game));
		Assert.Equal (("YOUR SCORES : 25", "HIGH SCORE : 25"), (game.EScoreText.text, game.HighScoreText.text));
		Assert.Equal (1, Printed ("analytics: Arcade stage  completed"));
		Run ("NextSession");
		game = Find<GameManager> ();
		// NextSession alternates EndlessNo between 1 and 2, moving the player and the Stand target
		// to that layout's slots.
		Assert.Equal (2, MenuManager.EndlessNo);
		Assert.Equal (game.PlayerSpawnPoint[2].transform.position, game.player.transform.position);
		Assert.Equal (game.S3BullEyeSwawnpoint[7].transform.position, GameObject.Find ("Stand(Clone)").transform.position);
		Run ("NextSession");
		Assert.Equal (1, MenuManager.EndlessNo);
	}

	[Fact]
	public void G8_PauseStopsTheTimerAndResumeRunsIt ()
	{
		var game = Level (11);
		Run ("Pause");
		Assert.Equal (new[] { "PausePanel" }, Shown (game));
		Assert.Equal ("YOU HAVE PAUSED THE GAME YOU CAN PLAY  40 sec MORE", game.Ptime.text);
		var timer = game.Timer;
		Frames (60);
		// Paused frames leave the timer untouched.
		Assert.Equal (timer, game.Timer);
		Run ("Resume", "wait 1");
		Assert.Equal (new[] { "GamePanel" }, Shown (game));
		// The Resume press takes one frame and wait 1 sixty more, so 61 frames of time pass.
		Assert.Equal (timer - 61 * Example.FrameTime, game.Timer, 3);
	}

	[Fact]
	public void G9_LevelButtonsReloadLeaveAndArm ()
	{
		MenuManager.Complete = 2;
		var game = Level (23);
		game.guns = new[] { game.WeaponFire, new GameObject ("Bow2").AddComponent<WeaponBehavior> () };
		// ArrowAdded gives every gun one arrow: 10 to 11 and 0 to 1.
		Run ("ArrowAdded", "more", "Rate");
		Assert.Equal ((11, 1), (game.WeaponFire.ammo, game.guns[1].ammo));
		Assert.Equal (1, Printed ("open https://play.google.com/store/apps/developer?id=Sample+Studio+Works"));
		Assert.Equal (1, Printed ("open https://play.google.com/store/apps/details?id=com.samplestudio.realshooting.archery3d.free"));
		Run ("Restart");
		Assert.Equal ((23, 10), (LevelSelection.LevelSelected, Find<GameManager> ().WeaponFire.ammo));
		Find<GameManager> ().AddScore (40);
		// 40 points reach level 23's goal; after the completion delay, next returns to the menu
		// with stage 2's fourth level button shown.
		Run ("wait 1", "next");
		Assert.Equal (new[] { "S2LevelSelectionpanel" }, Shown (Find<MenuManager> ()));
		Assert.True (Find<LevelSelection> ().S2Level[3].activeSelf);
		Assert.Equal ((2, 0), (Printed ("ad: UnityHeyzapAdmob"), Printed ("ad: HeyzapUnityAdmob")));
		Level (22);
		Run ("Menu");
		Assert.Equal (new[] { "MenuPanel" }, Shown (Find<MenuManager> ()));
		Assert.Equal (1, Printed ("ad: HeyzapUnityAdmob"));
	}

	[Fact]
	public void RestartAfterGameOverGivesALevelWhoseTimerRuns ()
	{
		Level (12);
		// 32 s pass the 30 s timer and the game-over delay, leaving timeScale at 0.
		Frames (32 * 60);
		Assert.Equal (0, Time.timeScale);
		Run ("Restart");
		var game = Find<GameManager> ();
		var timer = game.Timer;
		Frames (60);
		// Frame scales deltaTime by timeScale, so a one-second drop over 60 frames shows Restart
		// put timeScale back to 1.
		Assert.Equal (timer - 1, game.Timer, 3);
	}

	[Fact]
	public void G10_ScoreTextRisesAndGrowsThenGoes ()
	{
		Menu ();
		var text = new GameObject ("ScoreText").AddComponent<TextScript> ();
		Frames (89);
		// The text rises two units and grows one unit of scale per second: 89 frames give y ≈
		// 2.967 and scale ≈ 2.483.
		Assert.Equal (89 * 2 * Example.FrameTime, text.transform.position.y, 3);
		Assert.Equal (1 + 89 * Example.FrameTime, text.transform.localScale.x, 3);
		Frames (2);
		// Destroy takes effect at the end of a frame, after which the object tests false and Find
		// no longer sees it.
		Assert.False (text);
		Assert.Null (GameObject.Find ("ScoreText"));
	}
}
