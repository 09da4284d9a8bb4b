using UnityEngine;
using Xunit;

public class GameplayTests : EngineTest
{
	[Fact]
	public void ThePlayThroughReachesTheNextLevelsMission()
	{
		Scenes.PlayThrough(3, line => { });

		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("Wild Lions Are Out Of Control, Don't Let Them Kill Innocent Passengers", Scenes.UI.MissionLabel.text);
		Assert.True(Scenes.UI.MissionPanel.activeSelf);
	}
}
