/*
 * These tests drive the menu scene through the Play helpers. Run sends each typed line to
 * Example.Run as a press or slider move, Frames advances the loop, and Printed counts exact
 * console lines. Assertions read the shown panels, statics, PlayerPrefs and objects found in the
 * scene. Each test relies on Play's constructor to reset all of that shared state first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void StartTurnsTypedLinesIntoPressesFromTheMenuToLevel11 ()
	{
		// Input must be replaced before Main reads it; the lines go play, stage, level 11, then a
		// wait so GamePlay has loaded before the checks.
		System.Console.SetIn (new StringReader ("play\nSceneSelection Scene1\nS1LevelSelect 11\nwait 2\n"));
		Example.Main ();
		Assert.Equal ("GamePlay", PlayerLoop.SceneName);
		Assert.Equal (11, LevelSelection.LevelSelected);
		Assert.Equal (30, Find<GameManager> ().GoalScore);
	}

	[Theory]
	[InlineData (0, "MenuPanel")]
	[InlineData (3, "S3LevelSelectionpanel")]
	[InlineData (5, "Scenepanel")]
	public void M1_MenuOpensAtThePanelThatCompleteNames (int complete, string panel)
	{
		// Complete, the zero timeScale and the muted music are all set before the first frame, so
		// the checks show that the menu's start reads or resets each of them.
		MenuManager.Complete = complete;
		Time.timeScale = 0;
		PlayerLoop.Load ("Menu");
		var music = GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ();
		music.mute = true;
		Frames (1);
		var menu = Find<MenuManager> ();
		// Worked cases: 0 opens MenuPanel, 3 opens the stage 3 level grid, and 5 opens Scenepanel.
		Assert.Equal (new[] { panel }, Shown (menu));
		Assert.False (music.mute);
		Assert.Equal (1, Time.timeScale);
		Assert.True (menu.RemoveadsButton.activeSelf);
		Assert.Equal (1, Printed ("notifications: started for YOUR_ONESIGNAL_APP_ID"));
	}

	[Fact]
	public void M1_RemovedAdsHideTheirButton ()
	{
		// The key is written before the scene loads, so the menu's start sees it.
		PlayerPrefs.SetInt ("Removeads", 1);
		Assert.False (Menu ().RemoveadsButton.activeSelf);
	}

	[Fact]
	public void M2_ButtonsSwitchPanelsAndBackGoesUpALevel ()
	{
		var menu = Menu ();
		// Endless is set beforehand so the check after play shows that play clears it.
		MenuManager.Endless = true;
		Run ("play");
		Assert.Equal (new[] { "Scenepanel" }, Shown (menu));
		Assert.False (MenuManager.Endless);
		Run ("back");
		Assert.Equal (new[] { "MenuPanel" }, Shown (menu));
		Assert.Equal (0, Printed ("ad: interstitial"));
		Run ("setting");
		Assert.Equal (new[] { "Settingpanel" }, Shown (menu));
		Run ("back", "Exit");
		Assert.Equal (new[] { "EscapePanel" }, Shown (menu));
		Run ("back");
		Assert.Equal (new[] { "MenuPanel" }, Shown (menu));
		// Two of the four presses since the last check showed an interstitial, while play and back
		// from Scenepanel showed none.
		Assert.Equal (2, Printed ("ad: interstitial"));
		Run ("SceneSelection Scene3");
		Assert.Equal (new[] { "S3LevelSelectionpanel" }, Shown (menu));
		Run ("back");
		Assert.Equal (new[] { "Scenepanel" }, Shown (menu));
		// Each press is checked by its own console line, and Yes sets the quit flag.
		Run ("rate", "PrivacyPolicy", "Yes");
		Assert.Equal (1, Printed ("open https://play.google.com/store/apps/details?id=com.example.archerygame"));
		Assert.Equal (1, Printed ("open https://privacy.example/policy"));
		Assert.True (PlayerLoop.quit);
	}

	[Fact]
	public void M3_StageLocksFollowTheirUnlockKeys ()
	{
		var menu = Menu ();
		Assert.True (menu.S2lock.activeSelf && menu.S3lock.activeSelf && menu.S4lock.activeSelf);
		PlayerPrefs.SetInt ("S3unlock", 1);
		// The PlayerPrefs write alone does not hide the lock; the next frame does.
		Frames (1);
		Assert.Equal (new[] { true, false, true }, new[] { menu.S2lock, menu.S3lock, menu.S4lock }.Select (l => l.activeSelf));
	}

	[Fact]
	public void M4_ArcadeLoadsGamePlayInLayout1 ()
	{
		Menu ();
		// A stale level is set first so the check shows that arcade resets it to 0.
		LevelSelection.LevelSelected = 23;
		Run ("EndLess");
		Assert.Equal ("GamePlay", PlayerLoop.SceneName);
		Assert.Equal ((0, 1, true), (LevelSelection.LevelSelected, MenuManager.EndlessNo, MenuManager.Endless));
		Assert.Equal (1, Printed ("ad: HeyzapUnityAdmob"));
		Assert.Equal (1, Printed ("analytics: Arcade Level"));
		var game = Find<GameManager> ();
		// Layout 1 puts the player at spawn point 1 and the stand at stage 2 bull's-eye point 5.
		Assert.Equal (game.PlayerSpawnPoint[1].transform.position, game.player.transform.position);
		Assert.Equal (game.S2BullEyeSwawnpoint[5].transform.position, GameObject.Find ("Stand(Clone)").transform.position);
	}

	[Fact]
	public void M5_LoadingBarFillsForASecondThenLoadsGamePlay ()
	{
		var menu = Menu ();
		menu.Panel = "Loadingpanel";
		Frames (1);
		// After one frame the fill equals one frame's time, so the fill grows with elapsed
		// seconds.
		Assert.Equal (Example.FrameTime, menu.LoadingImage.fillAmount, 5);
		Assert.True (GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().mute);
		int frames = 1;
		// This counts frames until the scene leaves Menu, capped at 100 so a stuck load fails the
		// range check instead of looping forever.
		for (; frames < 100 && PlayerLoop.SceneName == "Menu"; frames++)
			Frames (1);
		Assert.InRange (frames, 58, 63);
	}

	[Fact]
	public void M6_LevelGridsShowSavedProgress ()
	{
		Menu ();
		var levels = Find<LevelSelection> ();
		foreach (var stage in new[] { levels.S1Level, levels.S2Level, levels.S3Level, levels.S4Level })
			Assert.Equal (new[] { true, false, false, false, false }, stage.Select (b => b.activeSelf));
		Assert.Equal ("0 / 5", levels.S1LevelCopletedText.text);
		PlayerPrefs.SetInt ("S1Level2", 1);
		PlayerPrefs.SetInt ("S1Level3", 1);
		Frames (1);
		// With levels 2 and 3 saved, three buttons show: the first two are yellow, the third is
		// white, two locks hide, and the count reads 2 / 5.
		Assert.Equal (new[] { true, true, true, false, false }, levels.S1Level.Select (b => b.activeSelf));
		Assert.Equal (new[] { Color.yellow, Color.yellow, Color.white }, levels.S1Level.Take (3).Select (b => b.GetComponent<Image> ().color));
		Assert.Equal (new[] { false, false, true, true }, levels.S1LevelLock.Select (l => l.activeSelf));
		Assert.Equal ("2 / 5", levels.S1LevelCopletedText.text);
	}

	[Fact]
	public void M7_LevelPickOfItsStageLoadsThatLevel ()
	{
		var menu = Menu ();
		// Level 31 is not in stage 2, so nothing loads, the panel stays MenuPanel and Complete
		// becomes 2.
		Run ("S2LevelSelect 31");
		Assert.Equal ((2, 0, "MenuPanel"), (MenuManager.Complete, LevelSelection.LevelSelected, menu.Panel));
		Run ("S2LevelSelect 23");
		Assert.Equal ((23, "Loadingpanel"), (LevelSelection.LevelSelected, menu.Panel));
		Assert.Equal (1, Printed ("ad: interstitial"));
		Assert.Equal (1, Printed ("analytics: Stage2 Level3 loaded"));
		// Seventy frames outlast the one-second loading bar, so GamePlay has loaded.
		Frames (70);
		Assert.Equal (40, Find<GameManager> ().GoalScore);
	}

	[Fact]
	public void M8_GridsActiveAtStartScrollToSavedProgress ()
	{
		PlayerPrefs.SetInt ("S1LevelCompleted", 2);
		PlayerPrefs.SetInt ("S2LevelCompleted", 2);
		PlayerLoop.Load ("Menu");
		// The stage 2 grid is hidden before its first frame, so only stage 1 scrolls to its saved
		// progress.
		Find<MenuManager> ().S2LevelSelectionpanel.SetActive (false);
		Frames (1);
		var scroll = Find<ScrolToNextLevel> ();
		Assert.Equal (0.6668059f, scroll.Stage1.value);
		Assert.Equal (0, scroll.Stage2.value);
	}

	[Fact]
	public void M9_SettingsLoadApplyAndAreSavedOnQuit ()
	{
		Menu ();
		var volume = Find<VolumeControl> ();
		Assert.Equal ((1f, 1f, 0.5f), (volume.slider.value, volume.soundSlider.value, volume.sensitivity.value));
		Run ("slider soundSlider 0.3", "slider sensitivity 0.8", "slider slider 0.6");
		Assert.Equal ((0.3f, 0.3f, 0.8f), (AudioListener.volume, PlayerPrefs.GetFloat ("Sound"), SmoothMouseLook.smoothSpeed));
		// PlayerPrefs is cleared here so the values read after Yes can only come from the save on
		// quit.
		PlayerPrefs.DeleteAll ();
		Run ("Yes");
		Assert.Equal ((0.6f, 0.3f, 0.8f), (PlayerPrefs.GetFloat ("CurVol"), PlayerPrefs.GetFloat ("Sound"), PlayerPrefs.GetFloat ("Sensitivity")));
	}
}
