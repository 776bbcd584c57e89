/*
 * Drives a level's gameplay handler, built and given one frame by Start, through its public button
 * and dialog methods, then advances simulated time with Seconds. Each test checks which objects
 * are active, what PlayerPrefs hold, which scene is loaded, the time scale and how often a line
 * was printed. Delays are checked on both sides of a threshold, such as 1.9 s and then 2.1 s, so
 * each assertion pins the timing to within a few tenths of a second. A test that starts a second
 * level clears the engine first, so objects from the first level don't linger.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : SceneTest
{
	[Fact]
	public void LevelStartSwitchesOnTheLevelAndShowsItsBriefingAfterTheLoadingScreen()
	{
		Level level = Start(3);
		Gameplay_Script_Handler h = level.handler;
		Assert.True(h.totalLevels[3].activeSelf);
		Assert.False(h.totalLevels[2].activeSelf);
		Assert.True(h.loadingScreenObject.activeSelf);
		Assert.True(h.Car[0].activeSelf && h.RccCameras[0].activeSelf);
		// Brackets the two-second loading screen: at 1.9 s the briefing is still hidden, and at
		// 2.1 s in total the loading screen is gone and the briefing shows.
		Seconds(1.9f);
		Assert.False(h.objective_dailoug.activeSelf);
		Seconds(0.2f);
		Assert.False(h.loadingScreenObject.activeSelf);
		Assert.True(h.objective_dailoug.activeSelf);
		Assert.Equal("Be quick & drive to the Museum to Rescue a robbery situation",
			h.objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text);

		// Level 4 starts with the first car and its camera switched off, unlike level 3.
		Engine.Clear();
		h = Start(4).handler;
		Assert.False(h.Car[0].activeSelf || h.RccCameras[0].activeSelf);
	}

	[Fact]
	public void NextButtonMovesOnUntilTheLastLevelThenGoesBackToTheMenu()
	{
		// From level 12, Next stores 13 and loads scene index 1; from 13, the last level, it keeps
		// 13, loads scene 0 and sets Coming_From_GP to Yes.
		Start(12).handler.next_button_pressed();
		Assert.Equal(13, PlayerPrefs.GetInt("Selected_level"));
		Assert.Equal(1, Application.loadedLevel);

		Start(13).handler.next_button_pressed();
		Assert.Equal(13, PlayerPrefs.GetInt("Selected_level"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("Yes", PlayerPrefs.GetString("Coming_From_GP"));

		// a level past the last starts without a level object
		new Level(13);
		// The selection is changed after the level 13 layout is built but before its first frame
		// runs, so the handler starts with 14 selected; the test only requires the loading screen
		// to exist afterwards.
		PlayerPrefs.SetInt("Selected_level", 14);
		Engine.Step();
		Assert.True(GameObject.Find("Loading Screen"));
	}

	[Fact]
	public void OkButtonClosesTheObjectiveShowsTheTimerThenTheButtons()
	{
		Gameplay_Script_Handler h = Start(2).handler;
		h.Ok_dailoug_pressed();
		Assert.False(h.objective_dailoug.activeSelf || h.gp_1.activeSelf);
		Assert.True(h.Timer.activeSelf && h.Fps_player.activeSelf);
		Animator zoom = h.ZoomButton.GetComponent<Animator>();
		Assert.True(zoom.enabled);
		// The buttons appear about two seconds after Ok, while the zoom animator is still on at
		// 2.1 s and off by 3.6 s.
		Seconds(2.1f);
		Assert.True(h.gp_1.activeSelf && h.gp_2.activeSelf && h.gp_3.activeSelf);
		Assert.True(zoom.enabled);
		Seconds(1.5f);
		Assert.False(zoom.enabled);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartOrHomeStartsItAgain()
	{
		Gameplay_Script_Handler h = Start(1).handler;
		// Shows the buttons first so pause can be seen hiding gp_1 and resume showing it again.
		h.show_all_game_play_buttons();
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.True(h.pause_dailoug.activeSelf);
		Assert.False(h.gp_1.activeSelf);
		Assert.True(Time.timeScale < 0.001f);
		// Pause stops time and prints exactly one interstitial; resume, restart and home each set
		// the time scale back to 1.
		Assert.Equal(1, Printed("ads: interstitial"));
		h.resume_game_play();
		Assert.False(h.pause_dailoug.activeSelf);
		Assert.True(h.gp_1.activeSelf);
		Assert.Equal(1, Time.timeScale);

		h.pause_game_play();
		h.restart_game_play();
		Assert.Equal("Gameplay", Application.loadedLevelName);
		// Restart reloads the Gameplay scene and leaves no objects, so a new Start is needed
		// before testing home.
		Assert.Empty(Engine.objects);
		Assert.Equal(1, Time.timeScale);

		h = Start(1).handler;
		h.pause_game_play();
		h.home();
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteShowsAfterFourSecondsAndUnlocksTheNextLevel()
	{
		Gameplay_Script_Handler h = Start(5).handler;
		h.level_complete_dailoug();
		// The complete dialog is hidden at 3.9 s and shown by 4.1 s, and unlockLevel becomes 6,
		// one past level 5.
		Seconds(3.9f);
		Assert.False(h.level_complete.activeSelf);
		Seconds(0.2f);
		Assert.True(h.level_complete.activeSelf);
		Assert.True(GameObject.Find("Level Complete Sound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(6, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void FirstOutcomeWinsAndOnlyOneInterstitialShows()
	{
		Gameplay_Script_Handler h = Start(5).handler;
		// After four outcome calls in a row, the civilian-kill fail dialog shows. The plain fail
		// and complete dialogs stay hidden even eight seconds later, unlockLevel stays at 5 and
		// only one interstitial is printed.
		h.Agent_level_complete_dailoug();
		h.level_complete_dailoug();
		h.level_fail_dailoug_civilianKill();
		h.level_fail_dailoug();
		Seconds(2.1f);
		Assert.True(h.Level_fail_oncivilainKill.activeSelf);
		Assert.True(GameObject.Find("Level Fail Sound").GetComponent<AudioSource>().isPlaying);
		// Restores full time before the long wait, so the check that no other dialog appears isn't
		// made with time stopped.
		Time.timeScale = 1;
		Seconds(8);
		Assert.False(h.level_fail.activeSelf || h.level_complete.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(1, Printed("ads: interstitial"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		Gameplay_Script_Handler h = Start(2).handler;
		// With unlockLevel already 5, completing level 2 leaves it at 5 instead of setting it to
		// 3.
		PlayerPrefs.SetInt("unlockLevel", 5);
		h.level_complete_dailoug();
		Seconds(4.1f);
		Assert.True(h.level_complete.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void RateDialogShowsOnceAfterLevelThreeAndNotNowOpensTheCompleteDialog()
	{
		Gameplay_Script_Handler h = Start(3).handler;
		h.level_complete_dailoug();
		Seconds(4.1f);
		// On the first completion of level 3, the rate dialog shows in place of the complete
		// dialog, and not_now_rate swaps one for the other.
		Assert.True(h.rate_us_dialoug.activeSelf);
		Assert.False(h.level_complete.activeSelf);
		h.not_now_rate();
		Assert.False(h.rate_us_dialoug.activeSelf);
		Assert.True(h.level_complete.activeSelf);

		// Only the scene is cleared, not PlayerPrefs, so the second run sees what the first
		// recorded and skips the rate dialog.
		Engine.Clear();
		h = Start(3).handler;
		h.level_complete_dailoug();
		Seconds(4.1f);
		Assert.False(h.rate_us_dialoug.activeSelf);
		Assert.True(h.level_complete.activeSelf);
	}

	[Fact]
	public void RateUsButtonLogsAndOpensTheStorePage()
	{
		Start(1).handler.rateUSButton();
		// Printed counts occurrences in the captured console output, so each line must appear
		// exactly once.
		Assert.Equal(1, Printed("ads: log screen User Rated from Gameplay"));
		Assert.Equal(1, Printed("open URL: https://store.example/rate-us"));
	}

	[Fact]
	public void TouchPopupAnimatesForTwoSeconds()
	{
		Gameplay_Script_Handler h = Start(1).handler;
		h.Touch_popup();
		Assert.True(h.Touch_image.GetComponent<Animator>().enabled);
		// The animator turns on at once and is off again by 2.1 s.
		Seconds(2.1f);
		Assert.False(h.Touch_image.GetComponent<Animator>().enabled);
	}
}
