/*
 * Checks the main menu exit dialog, and level select in scene 0 from first launch, including a
 * round trip through a won level that unlocks the next one.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void ExitDialogQuitsOnYesAndResumesOnNo()
	{
		// Fill sets the ExitMain's object references, and the frame runs its start-up. Hiding the
		// button panel and freezing time then shows what No restores.
		ExitMain exit = new GameObject("ExitMain").AddComponent<ExitMain>();
		Scenes.Fill(exit);
		EngineLoop.Frame(0.1f);
		exit.ButtonPanel.SetActive(false);
		Time.timeScale = 0f;

		Scenes.Click(exit.NoButton);
		Assert.False(exit.ExitPanel.activeSelf);
		Assert.True(exit.ButtonPanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("Application.Quit", Log.ToString());

		exit.ExitPanel.SetActive(true);
		exit.ButtonPanel.SetActive(false);
		// Yes logs Application.Quit and also restores the panels, just as No does.
		Scenes.Click(exit.YesButton);
		Assert.Contains("Application.Quit", Log.ToString());
		Assert.False(exit.ExitPanel.activeSelf);
		Assert.True(exit.ButtonPanel.activeSelf);
	}

	[Fact]
	public void LevelSelectOpensUnlockedLevelsAndWinningUnlocksTheNext()
	{
		// With empty prefs, levels 2 and 10 start locked.
		Scenes.Load(0);
		Scenes.Frames(0.1f);
		Assert.True(Scenes.Levels.Locklevel_2.activeSelf);
		Assert.True(Scenes.Levels.Locklevel_10.activeSelf);

		// Clicking locked levels 5 and 2 leaves the menu loaded, opens no panel and leaves
		// LevelNumber at 0.
		Scenes.Click(Scenes.Levels.Buttonlevel_5);
		Scenes.Click(Scenes.Levels.Buttonlevel_2);
		Scenes.Frames(0.1f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Scenes.Levels.MissionPanel_L2.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelNumber"));

		// Level 1 first opens its mission panel. Its mission button then loads gameplay with
		// LevelNumber 1.
		Scenes.Click(Scenes.Levels.Buttonlevel_1);
		Assert.True(Scenes.Levels.MissionPanel_L1.activeSelf);
		Scenes.Click(Scenes.Levels.Button_L1M3);
		Scenes.Frames(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));

		// Winning level 1 and going home unlocks level 2 but leaves level 3 locked.
		Scenes.Click(Scenes.UI.OkButton);
		Scenes.Kill(Scenes.Crocodile.gameObject);
		Scenes.Frames(3.2f);
		Scenes.Click(Scenes.UI.Home_LevelUP);
		Scenes.Frames(0.2f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Scenes.Levels.Locklevel_2.activeSelf);
		Assert.True(Scenes.Levels.Locklevel_3.activeSelf);

		// Once level 6 is unlocked, its button loads gameplay directly with LevelNumber 6, with no
		// mission panel step.
		PlayerPrefs.SetInt("LeveltoUnlock", 6);
		Scenes.Load(0);
		Scenes.Frames(0.1f);
		Scenes.Click(Scenes.Levels.Buttonlevel_6);
		Scenes.Frames(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(6, PlayerPrefs.GetInt("LevelNumber"));
	}
}
