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
		Seconds(1.9f);
		Assert.False(h.objective_dailoug.activeSelf);
		Seconds(0.2f);
		Assert.False(h.loadingScreenObject.activeSelf);
		Assert.True(h.objective_dailoug.activeSelf);
		Assert.Equal("Be quick & drive to the Museum to Rescue a robbery situation",
			h.objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text);

		Engine.Clear();
		h = Start(4).handler;
		Assert.False(h.Car[0].activeSelf || h.RccCameras[0].activeSelf);
	}

	[Fact]
	public void NextButtonMovesOnUntilTheLastLevelThenGoesBackToTheMenu()
	{
		Start(12).handler.next_button_pressed();
		Assert.Equal(13, PlayerPrefs.GetInt("Selected_level"));
		Assert.Equal(1, Application.loadedLevel);

		Start(13).handler.next_button_pressed();
		Assert.Equal(13, PlayerPrefs.GetInt("Selected_level"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("Yes", PlayerPrefs.GetString("Coming_From_GP"));

		// a level past the last starts without a level object
		new Level(13);
		PlayerPrefs.SetInt("Selected_level", 14);
		Engine.Step();
		Assert.True(GameObject.Find("Loading Screen"));
	}
}
