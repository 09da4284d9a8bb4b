using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void ExitDialogQuitsOnYesAndResumesOnNo()
	{
		ExitMain exit = new GameObject("ExitMain").AddComponent<ExitMain>();
		Objects.Fill(exit);
		EngineLoop.Frame(0.1f);
		exit.ButtonPanel.SetActive(false);
		Time.timeScale = 0f;

		Objects.Click(exit.NoButton);
		Assert.False(exit.ExitPanel.activeSelf);
		Assert.True(exit.ButtonPanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("Application.Quit", Log.ToString());

		exit.ExitPanel.SetActive(true);
		exit.ButtonPanel.SetActive(false);
		Objects.Click(exit.YesButton);
		Assert.Contains("Application.Quit", Log.ToString());
		Assert.False(exit.ExitPanel.activeSelf);
		Assert.True(exit.ButtonPanel.activeSelf);
	}
}
