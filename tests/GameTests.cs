/*
 * Plays the game end to end by sending text commands ("tap", "wait", "hit", "fall", "sfx", "bgm")
 * to a Host and then reading the singletons' state: gravity, game state, playing clips, UI
 * objects, PlayerPrefs and captured console output. Each test begins with Start, which resets
 * saved prefs, points the console at this instance's log, builds a fresh Host and runs the opening
 * commands. Later commands go through Run or host.Run on that same Host, so every assertion sees
 * the effect of all commands sent so far.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests of the game as it plays, driven through the example's scene and commands.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects console output from Start onward; tests search it for logged lines such as the ad
	/// call and the obstacle totals.
	/// </summary>
	StringWriter log = new StringWriter();

	/// <summary>
	/// Prefs are deleted before the Host is built, so keys, high score, volumes and counters from
	/// an earlier test cannot leak in; the console is redirected first so output during
	/// construction is captured.
	/// </summary>
	Host Start(params string[] commands)
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
		Host host = new Host();
		Run(host, commands);
		return host;
	}

	static void Run(Host host, params string[] commands)
	{
		foreach (string command in commands)
		{
			host.Run(command);
		}
	}

	static SoundManager Sound
	{
		get { return SoundManager.Instance; }
	}

	static GameManager.GameState State
	{
		get { return GameManager.Instance.currentGameState; }
	}

	/// <summary>
	/// The clip is read only when the source is playing, so a stopped source reports "stopped"
	/// whatever clip it holds.
	/// </summary>
	static string Playing(AudioSource source)
	{
		return source.isPlaying ? source.clip.name : "stopped";
	}

	/// <summary>
	/// Looks only at the character's direct children and needs exactly one with that name; Single
	/// throws otherwise, failing the test.
	/// </summary>
	static bool Spark(Host host, string name)
	{
		return host.Body.transform.Cast<Transform>().Single(child => child.name == name).gameObject.activeSelf;
	}

	[Fact]
	public void StartThenPlayBeginsOnTheLeftWallOnceTheSpawnClipEnds()
	{
		Host host = Start();
		Assert.Equal("MainMenuBGM", Playing(Sound.mainMenuBGMAudioSource));
		host.Run("tap BtnPlay");
		Assert.True(host.Body);
		// Gravity stays at zero right after Play and only turns to -40 after the one-second wait.
		Assert.Equal(0, Physics2D.gravity.x);
		host.Run("wait 1");
		Assert.Equal(-40, Physics2D.gravity.x);
		Assert.Equal("WallLeft", host.Wall);
		Assert.Equal("PlayBGM", Playing(Sound.playBGMAudioSource));
		Assert.Equal("stopped", Playing(Sound.mainMenuBGMAudioSource));
		float distance = GameplayController.Instance.verticalDistance;
		host.Run("wait 1");
		Assert.True(GameplayController.Instance.verticalDistance > distance);
	}

	[Fact]
	public void TapFlipsGravityOnlyFromAWallInPlay()
	{
		Host host = Start("tap BtnPlay", "wait 1", "tap");
		Assert.Equal(40, Physics2D.gravity.x);
		Assert.Equal("Tap1", Playing(Sound.sfxPlayerAudioSource));
		// An immediate second tap leaves gravity at 40, since the character has not yet reached a
		// wall; after half a second a tap flips it back.
		host.Run("tap");
		Assert.Equal(40, Physics2D.gravity.x);
		Run(host, "wait 0.5", "tap");
		Assert.Equal(-40, Physics2D.gravity.x);
		Assert.Equal("Tap2", Playing(Sound.sfxPlayerAudioSource));
		Run(host, "wait 0.5", "tap BtnPause");
		Assert.Equal(GameManager.GameState.Pause, State);
		// A tap while paused changes neither gravity nor the wall.
		host.Run("tap");
		Assert.Equal(-40, Physics2D.gravity.x);
		Assert.Equal("WallLeft", host.Wall);
	}

	[Fact]
	public void LandingSlidesWithSparksAndLeavingStopsBoth()
	{
		Host host = Start("sfx 0.6", "tap BtnPlay", "wait 1");
		Assert.Equal("Slide", Playing(Sound.sfxAudioSource));
		Assert.True(Sound.sfxAudioSource.loop);
		// With the sfx volume set to 0.6, the slide loop is expected at 0.3, compared to three
		// decimal places.
		Assert.Equal(0.3f, Sound.sfxAudioSource.volume, 3);
		Assert.True(Spark(host, "SwordSparksRight"));
		host.Run("tap");
		Assert.Equal("stopped", Playing(Sound.sfxAudioSource));
		Assert.False(Spark(host, "SwordSparksRight") || Spark(host, "SwordSparksLeft"));
	}

	[Theory]
	[InlineData("Spear", "Spear")]
	[InlineData("Massive Shuriken", "Shuriken")]
	[InlineData("Tree", "Tree1 Tree2")]
	[InlineData("Arrow", "Death1 Death2 Death3 Death4")]
	public void EachKindOfDeathPlaysItsClipAndLeavesBlood(string obstacle, string clips)
	{
		Start("tap BtnPlay", "wait 1", "hit " + obstacle);
		Assert.Equal(GameManager.GameState.Restore, State);
		// Some deaths pick among several clips, so any clip in the space-separated list is
		// accepted.
		Assert.Contains(Playing(Sound.sfxAudioSource), clips.Split(' '));
		Assert.Single(GameObject.FindGameObjectsWithTag("Splatter"));
	}

	[Fact]
	public void AMineExplodesAndAHitOutsidePlayIsIgnored()
	{
		Host host = Start("tap BtnPlay", "wait 1", "hit Mine");
		Assert.Equal("Mine", Playing(Sound.sfxAudioSource));
		Assert.Contains(Playing(Sound.sfxWeaponAudioSource), new[] { "Blast1", "Blast2" });
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(Obstacle)));
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(ExplosionHandler)));
		host.Run("wait 0.25");
		// The explosion object is gone after a quarter of a second.
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(ExplosionHandler)));

		// A second Start clears prefs and builds a new Host; a hit while paused keeps Pause, keeps
		// the slide playing and leaves no splatter.
		Start("tap BtnPlay", "wait 1", "tap BtnPause", "hit Spear");
		Assert.Equal(GameManager.GameState.Pause, State);
		Assert.Equal("Slide", Playing(Sound.sfxAudioSource));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Splatter"));
	}

	[Fact]
	public void GameOverComesTwoSecondsAfterADeathAndOffersAVideoOrAKey()
	{
		Host host = Start("tap BtnPlay", "wait 2", "hit Spear", "wait 1.9");
		// At 1.9 seconds after the death the state is still Restore; the extra 0.1 seconds brings
		// Win.
		Assert.Equal(GameManager.GameState.Restore, State);
		host.Run("wait 0.1");
		UIController ui = UIController.Instance;
		Assert.Equal(GameManager.GameState.Win, State);
		Assert.True(ui.UIMenus[(int)UIController.UIMenuType.GAMEOVER].activeSelf);
		Assert.Equal("PopUp", Playing(Sound.sfxAudioSource));
		Assert.Equal(((int)GameplayController.Instance.verticalDistance).ToString(), ui.currentScoreText.text);
		// The high score reads "0" because prefs were cleared and nothing is saved before Home.
		Assert.Equal("0", ui.highScoreText.text);
		Assert.True(ui.UIButtons[(int)UIController.UIButtonType.VIDEO].activeSelf);
		Assert.False(ui.UIButtons[(int)UIController.UIButtonType.REVIVE].activeSelf);

		// Two keys make the revive button appear once the video has been used; after a revive by
		// key and a third death the state is still Win, and the log holds exactly one ad call.
		PlayerPrefs.SetInt("keys", 2);
		Run(host, "tap BtnVideo", "wait 1", "hit Tree", "wait 2");
		Assert.False(ui.UIButtons[(int)UIController.UIButtonType.VIDEO].activeSelf);
		Assert.True(ui.UIButtons[(int)UIController.UIButtonType.REVIVE].activeSelf);
		Run(host, "tap BtnRevive", "wait 1", "hit Massive Shuriken", "wait 2");
		Assert.Equal(GameManager.GameState.Win, State);
		Assert.Single(log.ToString().Split('\n'), line => line.StartsWith("AdsManager.ShowGameStateAd"));
	}

	[Fact]
	public void ReviveByAKeyThenByAVideoPlaysAgainFromTheSpawnPoint()
	{
		Host host = Start();
		PlayerPrefs.SetInt("keys", 1);
		// The tap and half-second wait move the character off the left wall, so the x check after
		// reviving shows a return to the spawn point.
		Run(host, "tap BtnPlay", "wait 1", "tap", "wait 0.5", "hit Spear", "wait 2", "tap BtnRevive");
		// Reviving spends the only key, leaving zero.
		Assert.Equal(0, PlayerPrefs.GetInt("keys"));
		Assert.Equal(GameManager.GameState.Play, State);
		Assert.Equal(GameplayController.Instance.characterSpawnPoint.transform.position.x, host.Body.transform.position.x);
		Assert.Equal("PlayBGM", Playing(Sound.playBGMAudioSource));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Projectile"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Splatter"));

		host.Run("wait 1");
		// After a revive the distance continues from previousDistance instead of restarting below
		// it.
		Assert.True(GameplayController.Instance.verticalDistance >= GameplayController.Instance.previousDistance);
		Run(host, "hit Tree", "wait 2", "tap BtnVideo");
		Assert.True(GameManager.Instance.adPlayed);
		Assert.Equal(GameManager.GameState.Play, State);
		Assert.Equal("PlayBGM", Playing(Sound.playBGMAudioSource));
	}

	[Fact]
	public void HomeSavesTheHighScoreAndReportsTheObstacleCounters()
	{
		Host host = Start("tap BtnPlay", "wait 3", "hit Spear", "wait 2");
		// Counters get 1 to 7; Home logs their names without spaces, then the values, and resets
		// each to zero.
		string[] counters = { "Bow", "Massive Shuriken", "Mine", "Shuriken Horizontal", "Shuriken Vertical", "Spear", "Tree" };
		for (int i = 0; i < counters.Length; i++)
		{
			PlayerPrefs.SetInt(counters[i], i + 1);
		}
		host.Run("tap BtnHome");
		Assert.Equal(GameManager.GameState.MainMenu, State);
		Assert.True(GameplayController.Instance.currentScore > 0);
		// Since prefs started empty, the first score saved becomes the high score.
		Assert.Equal(GameplayController.Instance.currentScore, PlayerPrefs.GetInt("HighScore"));
		Assert.Contains("Total Obstacles: Bow-MassiveShuriken-Mine-ShurikenHorizontal-ShurikenVertical-Spear-Tree >1-2-3-4-5-6-7", log.ToString());
		Assert.All(counters, counter => Assert.Equal(0, PlayerPrefs.GetInt(counter)));
	}

	[Fact]
	public void PauseFreezesAndResumePlaysOn()
	{
		Host host = Start("tap BtnPlay", "wait 1.5", "tap BtnPause");
		Assert.Equal("MainMenuBGM", Playing(Sound.mainMenuBGMAudioSource));
		float distance = GameplayController.Instance.verticalDistance;
		// The animator's normalized time is captured to show that animation freezes during the
		// pause, like the distance.
		float time = host.Body.characterAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		host.Run("wait 1");
		Assert.Equal(distance, GameplayController.Instance.verticalDistance);
		Assert.Equal(time, host.Body.characterAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
		Run(host, "tap BtnResume", "wait 0.5");
		Assert.Equal(GameManager.GameState.Play, State);
		Assert.Equal("PlayBGM", Playing(Sound.playBGMAudioSource));
		Assert.True(GameplayController.Instance.verticalDistance > distance);
	}

	[Fact]
	public void AVolumeIsSavedTakenAtTheNextStateAndBackAtANewStart()
	{
		Host host = Start("bgm 0.25");
		// The new volume is saved at once, but the main menu source keeps 1 until the next state
		// applies it.
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("BGMVolume"));
		Assert.Equal(1f, Sound.mainMenuBGMAudioSource.volume);
		host.Run("tap BtnPlay");
		Assert.Equal(0.25f, Sound.playBGMAudioSource.volume);
		// A new Host built without Start keeps the prefs, so its slider reads back the saved 0.25.
		new Host();
		Assert.Equal(0.25f, UIController.Instance.bgmVolumeSlider.value);
	}

	[Fact]
	public void AFallRemovesTheCharacterAndPlayStartsWithANewOne()
	{
		Host host = Start("tap BtnPlay", "wait 1", "hit Spear", "wait 2", "tap BtnHome");
		CharacterController fallen = host.Body;
		host.Run("fall");
		// A destroyed UnityEngine object compares equal to null, so this shows the fallen
		// character was removed.
		Assert.True(fallen == null);
		Run(host, "tap BtnPlay", "wait 1");
		Assert.True(host.Body);
		Assert.Equal("WallLeft", host.Wall);
	}
}
