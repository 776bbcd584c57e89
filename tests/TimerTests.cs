/*
 * Starts a level, overrides its timer's minutes and seconds, then presses Ok. The tests check the
 * countdown label and what the timer does on reaching zero.
 */
using UnityEngine;
using Xunit;

public class TimerTests : SceneTest
{
	static Level StartTimer(int number, float min, float sec)
	{
		Level level = Start(number);
		level.timer.min = min;
		level.timer.Sec = sec;
		level.handler.Ok_dailoug_pressed();
		return level;
	}

	[Fact]
	public void AtZeroLevelOnePlaysTheRobbersEscapeThenTimesUp()
	{
		// Level 1 from 3 s: the cut-scene camera comes on between 2.4 s and 2.6 s, and Times up
		// shows between 7.4 s and 7.8 s.
		Level level = StartTimer(1, 0, 3);
		Timerscript t = level.timer;
		Engine.Step();
		Assert.Equal("0:3", t.timer.text);
		Seconds(2.4f);
		Assert.False(t.CutScenecaemra.activeSelf);
		Seconds(0.2f);
		Assert.True(t.CutScenecaemra.activeSelf);
		Assert.False(level.rccCamera.activeSelf || t.vehcile_button.activeSelf || t.Level3_Robber3.activeSelf);
		Assert.True(t.Robber1.activeSelf && t.Robber2.GetComponent<Path_controller_script>().enabled);
		Seconds(4.8f);
		Assert.False(t.Times_ups.activeSelf);
		Seconds(0.4f);
		Assert.True(t.Times_ups.activeSelf);
	}

	[Fact]
	public void AtZeroOtherLevelsShowTimesUpAfterTwoSecondsUnlessTheLevelHasEnded()
	{
		Timerscript t = StartTimer(5, 0, 1).timer;
		Seconds(2.4f);
		Assert.False(t.Times_ups.activeSelf);
		Seconds(0.3f);
		Assert.True(t.Times_ups.activeSelf);

		Engine.Clear();
		Level level = StartTimer(5, 0, 1);
		// With the level already marked as ended, Times up never shows.
		level.handler.level_complete_or_fail_event = true;
		Seconds(5);
		Assert.False(level.timer.Times_ups.activeSelf);
	}

	[Fact]
	public void TheLabelRollsAMinuteOver()
	{
		// Starting at 1:02, two seconds later the minute has rolled to 0 and the label reads 0:59.
		Timerscript t = StartTimer(5, 1, 2).timer;
		Seconds(2);
		Assert.Equal(0, t.min);
		Assert.Equal("0:59", t.timer.text);
	}
}
