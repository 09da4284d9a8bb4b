/*
 * Each test drives the gameplay scene the way a player would: it sets PlayerPrefs, loads scene 1,
 * steps frames and clicks controls through the Scenes helpers. It then checks panel visibility,
 * Time.timeScale, PlayerPrefs and the captured log. Play stops at the mission briefing, while
 * Running also dismisses it so the level is live. EngineTest resets the engine state for each
 * test, so every test seeds the prefs it relies on before loading.
 */
using SWS;
using UnityEngine;
using Xunit;

public class GameplayTests : EngineTest
{
	/// <summary>
	/// LevelNumber has to be written before Scenes.Load(1), because it decides which level the
	/// scene sets up. The 0.1 second frame lets start-up run. By then the briefing has frozen time,
	/// and Time.timeScale reads 0.
	/// </summary>
	static GameplayUIController Play(int level)
	{
		PlayerPrefs.SetInt("LevelNumber", level);
		Scenes.Load(1);
		Scenes.Frames(0.1f);
		return Scenes.UI;
	}

	/// <summary>
	/// Clicking OK on the briefing brings Time.timeScale back to 1. The extra frame lets the
	/// running state take effect before the caller acts.
	/// </summary>
	static GameplayUIController Running(int level)
	{
		GameplayUIController ui = Play(level);
		Scenes.Click(ui.OkButton);
		Scenes.Frames(0.1f);
		return ui;
	}

	/// <summary>
	/// Pause, quit, win and fail each hide all five in-game controls, and resume shows all five
	/// again, so they are always checked as a group.
	/// </summary>
	static void AssertControls(GameplayUIController ui, bool shown)
	{
		foreach (GameObject control in new GameObject[] { ui.ShootButton, ui.ZoomButton, ui.PauseButton, ui.ChangeWeaponButton, ui.As_ActionCamera })
			Assert.Equal(shown, control.activeSelf);
	}

	/// <summary>
	/// Scene 0 is the menu and scene 1 is gameplay. NotSame proves that the reload produced a new
	/// controller rather than keeping the old one.
	/// </summary>
	static void AssertReloaded(GameplayUIController before, int level)
	{
		Scenes.Frames(0.1f);
		Assert.Equal(level, Application.loadedLevel);
		Assert.NotSame(before, Scenes.UI);
	}

	[Fact]
	public void ThePlayThroughReachesTheNextLevelsMission()
	{
		// The callback ignores every line. After playing level 3 the game is back in scene 1 with
		// LevelNumber at 4, one past the level that was played.
		Scenes.PlayThrough(3, line => { });

		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("Wild Lions Are Out Of Control, Don't Let Them Kill Innocent Passengers", Scenes.UI.MissionLabel.text);
		Assert.True(Scenes.UI.MissionPanel.activeSelf);
	}

	[Fact]
	public void MissionBriefingFreezesTimeUntilOk()
	{
		// Both prefs are seeded with values other than the ones loading sets, so the checks below
		// show that loading level 5 overwrote them with 0 and 1.
		PlayerPrefs.SetInt("DontRepeate", 1);
		PlayerPrefs.SetInt("LeveltoUnlock", 7);
		GameplayUIController ui = Play(5);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ui.MissionPanel.activeSelf);
		Assert.False(ui.As_ActionCamera.activeSelf);
		Assert.True(ui.Raineffect.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("DontRepeate"));
		Assert.Equal(1, PlayerPrefs.GetInt("LeveltoUnlock"));

		Scenes.Click(ui.OkButton);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ui.MissionPanel.activeSelf);
		Assert.True(ui.As_ActionCamera.activeSelf);

		// The rain effect is on for level 5 but off for level 4. The loop shows that each of
		// levels 1 to 10 has its own mission text. Level 11 gets the placeholder text instead.
		Assert.False(Play(4).Raineffect.activeSelf);
		System.Collections.Generic.HashSet<string> texts = new System.Collections.Generic.HashSet<string>();
		for (int level = 1; level <= 10; level++)
			texts.Add(Play(level).MissionLabel.text);
		Assert.Equal(10, texts.Count);
		Assert.Equal("Comming Soon", Play(11).MissionLabel.text);
	}

	[Fact]
	public void WeaponsShootZoomSwitchAndFollowTheSlider()
	{
		GameplayUIController ui = Play(1);
		// A press during the briefing fires nothing. After OK, a release still fires nothing, and
		// only a press fires Guns[0], the sniper.
		Scenes.Press(ui.ShootButton, true);
		Assert.DoesNotContain("fired", Log.ToString());

		Scenes.Click(ui.OkButton);
		Scenes.Press(ui.ShootButton, false);
		Assert.DoesNotContain("fired", Log.ToString());
		Scenes.Press(ui.ShootButton, true);
		Assert.Contains("Sniper fired", Log.ToString());

		Scenes.Click(ui.ZoomButton);
		// Both guns follow the slider: a value of 0.9 gives zoom index 6, and 0.35 gives 3.
		ui.ScrollValue.value = 0.9f;
		Scenes.Frames(0.1f);
		Assert.True(ui.Guns[0].Zooming);
		Assert.True(ui.ZoomSlider.activeSelf);
		Assert.Equal(6, ui.Guns[0].IndexZoom);
		Assert.Equal(6, ui.Guns[1].IndexZoom);
		ui.ScrollValue.value = 0.35f;
		Scenes.Frames(0.1f);
		Assert.Equal(3, ui.Guns[1].IndexZoom);

		// Changing weapon activates Guns[1], deactivates Guns[0] and ends its zoom, so the next
		// shot comes from the rifle.
		Scenes.Click(ui.ChangeWeaponButton);
		Assert.True(ui.Guns[1].Active);
		Assert.False(ui.Guns[0].Active);
		Assert.False(ui.Guns[0].Zooming);
		Scenes.Press(ui.ShootButton, true);
		Assert.Contains("Rifle fired", Log.ToString());

		Scenes.Click(ui.ZoomButton);
		ui.ScrollValue.value = 0.5f;
		// While time is frozen, one frame hides the zoom slider and puts ScrollValue back to 0,
		// even though zoom was just switched on.
		Time.timeScale = 0f;
		Scenes.Frames(0.1f);
		Assert.False(ui.ZoomSlider.activeSelf);
		Assert.Equal(0f, ui.ScrollValue.value);
	}

	[Fact]
	public void PauseMenuResumesReplaysAndGoesHome()
	{
		GameplayUIController ui = Running(2);
		// Pausing freezes time, shows the pause panel, hides the controls and logs an interstitial
		// ad request.
		Scenes.Click(ui.PauseButton);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ui.PausePanel.activeSelf);
		AssertControls(ui, false);
		Assert.Contains("Ad: interstitial", Log.ToString());

		Scenes.Click(ui.Resume_pause);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ui.PausePanel.activeSelf);
		AssertControls(ui, true);

		Scenes.Click(ui.PauseButton);
		// Replay shows the loading panel and reloads scene 1. Home loads scene 0, sets
		// MainMenuePanleActive to 1 and logs a video ad request.
		Scenes.Click(ui.replay_pause);
		Assert.True(ui.LoadingPanel.activeSelf);
		Assert.False(ui.PausePanel.activeSelf);
		AssertReloaded(ui, 1);

		ui = Running(2);
		Scenes.Click(ui.PauseButton);
		Scenes.Click(ui.Home_pause);
		AssertReloaded(ui, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("MainMenuePanleActive"));
		Assert.Contains("Ad: video", Log.ToString());
	}

	[Fact]
	public void WinShowsTheLevelUpPanelAndMovesOn()
	{
		// LeveltoUnlock starts equal to the level being played, so a win should raise it to 3.
		PlayerPrefs.SetInt("LeveltoUnlock", 2);
		GameplayUIController ui = Running(2);
		// LevelFail is sent after the kill, and the win panel still appears while the fail panel
		// stays hidden. The panel is still hidden 2.6 seconds after the kill and shown by 3.2
		// seconds. The win message is logged once.
		Scenes.Kill(Scenes.Crocodile.gameObject);
		Scenes.Frames(0.1f);
		Scenes.UI.SendMessage("LevelFail");
		Scenes.Frames(2.5f);
		Assert.False(ui.levelUpPanel.activeSelf);
		Scenes.Frames(0.6f);
		Assert.True(ui.levelUpPanel.activeSelf);
		Assert.False(ui.levelFailPanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		AssertControls(ui, false);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log.ToString(), "This Code is Working"));

		// Next reloads scene 1, and both LevelNumber and LeveltoUnlock become 3.
		Scenes.Click(ui.Next_LevelUP);
		AssertReloaded(ui, 1);
		Scenes.Frames(0.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal(3, PlayerPrefs.GetInt("LeveltoUnlock"));
		Assert.Equal("Save Foreign Tourists From Crocodile Atttack", Scenes.UI.MissionLabel.text);

		// Winning level 3 while LeveltoUnlock is already 5 leaves it at 5, so a win never lowers
		// the unlocked level.
		PlayerPrefs.SetInt("LeveltoUnlock", 5);
		ui = Running(3);
		Scenes.Kill(Scenes.Crocodile.gameObject);
		Scenes.Frames(3.2f);
		Scenes.Click(ui.Home_LevelUP);
		AssertReloaded(ui, 0);
		Assert.Equal(5, PlayerPrefs.GetInt("LeveltoUnlock"));

		ui = Running(3);
		Scenes.Kill(Scenes.Crocodile.gameObject);
		Scenes.Frames(3.2f);
		Scenes.Click(ui.Replay_LevelUP);
		Assert.True(ui.LoadingPanel.activeSelf);
		AssertReloaded(ui, 1);
	}

	[Fact]
	public void FailShowsTheLevelOrCivilianMessage()
	{
		// A crocodile colliding with the status object makes the level fail. LevelUP sent
		// afterwards does not bring up the win panel. With SenderName set to "Civilian" the
		// civilian message is shown, and SenderName becomes "NonCivi", so the next fail shows the
		// tourist message.
		PlayerPrefs.SetString("SenderName", "Civilian");
		GameplayUIController ui = Running(3);
		Scenes.Status.SendMessage("OnCollisionEnter", new Collision(Scenes.Crocodile.gameObject));
		Scenes.Frames(0.1f);
		ui.SendMessage("LevelUP");
		Scenes.Frames(2.5f);
		Assert.False(ui.levelFailPanel.activeSelf);
		Scenes.Frames(0.6f);
		Assert.True(ui.levelFailPanel.activeSelf);
		Assert.False(ui.levelUpPanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		AssertControls(ui, false);
		Assert.Equal("You Killed Innocent Civilian, Don't Do That Again", ui._levelfailAlert.text);
		Assert.Equal("NonCivi", PlayerPrefs.GetString("SenderName"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log.ToString(), "Fail Method Is Called"));

		Scenes.Click(ui.Retry_LevelFail);
		AssertReloaded(ui, 1);
		ui = Running(3);
		Scenes.Status.SendMessage("OnCollisionEnter", new Collision(Scenes.Crocodile.gameObject));
		Scenes.Frames(3.2f);
		Assert.Equal("You Are Acountable For The Death Of Foreign Tourists", ui._levelfailAlert.text);

		Scenes.Click(ui.Home_LevelFail);
		AssertReloaded(ui, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("MainMenuePanleActive"));
	}

	[Fact]
	public void CountersAndMusicFollowTheGame()
	{
		// Before OK, the total reads "1", the counter panel is hidden and the music is silent.
		// Once the level runs, the counters show and the music plays.
		GameplayUIController ui = Play(1);
		AudioSource music = ui.GetComponent<AudioSource>();
		Assert.Equal("1", ui._TotalEnemies.text);
		Assert.False(ui.CounterPanel.activeSelf);
		Assert.False(music.isPlaying);

		Scenes.Click(ui.OkButton);
		Scenes.Kill(Scenes.Crocodile.gameObject);
		ui.SendMessage("LeftEnemy");
		Scenes.Frames(0.1f);
		Assert.Equal("1", ui._TotalEnemies.text);
		Assert.Equal("1", ui._RemianingEnemies.text);
		Assert.True(ui.CounterPanel.activeSelf);
		Assert.True(music.isPlaying);

		// A value of 1 in either Sound or Music stops the music on the next frame. Setting Sound
		// back to 0 lets it play again.
		PlayerPrefs.SetInt("Sound", 1);
		Scenes.Frames(0.1f);
		Assert.False(music.isPlaying);
		PlayerPrefs.SetInt("Sound", 0);
		Scenes.Frames(0.1f);
		Assert.True(music.isPlaying);
		PlayerPrefs.SetInt("Music", 1);
		Scenes.Frames(0.1f);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void QuitWindowOpensOnEscapeWhileRunning()
	{
		// Escape does nothing during the briefing. Once the level runs, it opens the quit window,
		// freezes time, hides the controls and logs an interstitial ad request.
		GameplayUIController ui = Play(1);
		Scenes.Frames(0.1f, KeyCode.Escape);
		Assert.False(ui.QuitWindow.activeSelf);

		Scenes.Click(ui.OkButton);
		Scenes.Frames(0.1f, KeyCode.Escape);
		Assert.True(ui.QuitWindow.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		AssertControls(ui, false);
		Assert.Contains("Ad: interstitial", Log.ToString());

		Scenes.Click(ui.NoButton);
		Assert.False(ui.QuitWindow.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		AssertControls(ui, true);

		Scenes.Frames(0.1f, KeyCode.Escape);
		// Yes loads the menu and puts Time.timeScale back to 1 even from a value of 0.5.
		Time.timeScale = 0.5f;
		Scenes.Click(ui.YesButton);
		AssertReloaded(ui, 0);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MoreGamesButtonsOpenTheirStorePages()
	{
		// Each button logs an Application.OpenURL call with its own store address.
		GameplayUIController ui = Running(1);
		Scenes.Click(ui.Game1Button);
		Scenes.Click(ui.Game2Button);
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.EvneLio.rangerforcesimulator3d", Log.ToString());
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.evnelio.AA2016", Log.ToString());
	}
}
