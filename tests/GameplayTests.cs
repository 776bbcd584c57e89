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
}
