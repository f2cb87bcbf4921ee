/*
 * Drives the game's scripts through Program's command interpreter and checks object visibility,
 * texts, saved values and printed lines. Each test captures console output in its own writer. Each
 * test opens a scene through a helper that resets the saved level, time scale and volume. Commands
 * go through Program.Do, so each one ends with a frame, and waits count real frames at 60 per
 * second of game time.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state, so every test sets what it relies on; xunit runs one class's tests one after another.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Output counted by a test is only what was printed after this instance was built.
	/// </summary>
	public GameTests() => Console.SetOut(output);

	/// <summary>
	/// Completing, failing or pausing a level leaves timeScale and volume at 0, so both are
	/// restored here.
	/// </summary>
	static void Open(int scene, int level = 1)
	{
		PlayerPrefs.SetInt("levels", level);
		PlayerPrefs.SetInt("unlocked", level);
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Program.Open(scene);
	}

	static void Do(params string[] lines) => Array.ForEach(lines, Program.Do);

	static void HoldEscape()
	{
		Engine.Key(KeyCode.Escape, true);
		// Escape stays held through 60 frames, so GetKeyDown is true only in the first; the
		// release frame comes with the next command.
		Do("wait 1");
		Engine.Key(KeyCode.Escape, false);
	}

	/// <summary>
	/// Throws if no object of that name exists, since Find returns null.
	/// </summary>
	static bool Shown(string name) => Engine.Find(name).activeSelf;

	static string Text(string name) => Engine.Find(name).GetComponent<Text>().text;

	/// <summary>
	/// Matches whole lines only, so "ad: unity" does not count a printed "ad: unity and admob".
	/// </summary>
	int Count(string line) => Regex.Matches(output.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;

	[Fact]
	public void PlayOpensTheLevelChoice()
	{
		Open(0);
		Do("click Main_Menu.play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Count("scene 1"));
	}

	[Fact]
	public void SettingsPanelMusicAndSoundSwap()
	{
		Open(0);
		var music = Engine.Find("Music_Game").GetComponent<AudioSource>();
		Do("click Main_Menu.Setting_pnl");
		Assert.True(Shown("setting_panel") && !Shown("other_Canves"));
		Do("click Main_Menu.musicOFF", "click Main_Menu.soundOFF");
		Assert.True(!music.isPlaying && Shown("Music_On") && !Shown("music_off"));
		Assert.True(AudioListener.volume == 0 && Shown("sound_on") && !Shown("sound_off"));
		Do("click Main_Menu.musicON", "click Main_Menu.SoundON", "click Main_Menu.cross_pnl");
		Assert.True(music.isPlaying && !Shown("Music_On") && Shown("music_off"));
		Assert.True(AudioListener.volume == 1 && !Shown("sound_on") && Shown("sound_off"));
		Assert.True(!Shown("setting_panel") && Shown("other_Canves"));
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		Open(0);
		Do("click Main_Menu.more", "click Main_Menu.RateUs", "click Main_Menu.share");
		Assert.Equal(1, Count("open https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en"));
		Assert.Equal(1, Count("open https://play.google.com/store/apps/details?id=com.CyteMex.Elite&hl=en"));
		Assert.Equal(1, Count("open https://www.facebook.com"));
	}

	[Fact]
	public void EscapeAsksOnceAndQuitsOnlyWhenTheBackAdIsUsed()
	{
		Open(0);
		HoldEscape();
		// Only Do's closing frame runs, and in it Escape reads as just released.
		Do("wait 0");
		Assert.True(Shown("Quit"));
		Assert.Equal(1, Count("ad: unity and admob"));
		Assert.Equal(1, Count("ad: StartApp back ad"));
		Assert.Equal(0, Count("quit"));
		Do("click Main_Menu.No");
		Assert.False(Shown("Quit"));
		Do("key Escape");
		// The count staying at one shows that the used-up back ad was not shown again.
		Assert.Equal(1, Count("ad: StartApp back ad"));
		Assert.Equal(1, Count("quit"));
		Do("click Main_Menu.Yes");
		Assert.Equal(2, Count("quit"));
	}

	[Fact]
	public void LevelChoiceUnlocksLoadsAndGoesHome()
	{
		Open(1, 3);
		// Saved level 3 leaves Unlock2 and Unlock3 hidden, while Unlock4 and Unlock5 stay shown.
		Assert.True(!Shown("Unlock2") && !Shown("Unlock3") && Shown("Unlock4") && Shown("Unlock5"));
		Do("click LevelSelection.level2");
		Assert.True(Shown("loading"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.Equal(1, Count("ad: interstitial"));
		Do("wait 4");
		// Four seconds of the five-second load give a fill of 0.8.
		Assert.Equal(0.8, Engine.Find("fillimage").GetComponent<Image>().fillAmount, 0.01);
		Do("wait 1");
		Assert.Equal(2, Application.loadedLevel);
		// Program.Open keeps the saved values as the click left them, so unlocked is still 3.
		Program.Open(1);
		Assert.True(!Shown("Unlock3") && Shown("Unlock4"));
		Do("key Escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LocksAllStayAtZeroAndAllGoAtFive()
	{
		Open(1, 0);
		Do("wait 0");
		Assert.True(Shown("Unlock2") && Shown("Unlock3") && Shown("Unlock4") && Shown("Unlock5"));
		Open(1, 5);
		Assert.True(!Shown("Unlock2") && !Shown("Unlock3") && !Shown("Unlock4") && !Shown("Unlock5"));
	}

	[Fact]
	public void LevelStartSetsTimeAndEnemiesAndTheTimerCounts()
	{
		Open(2, 3);
		Do("wait 0");
		Assert.True(Shown("level3") && !Shown("level2"));
		Assert.Equal("3:30", Text("timertext"));
		// Level 3 gives four enemies through Program.Build's table.
		Assert.Equal("4/4", Text("enemycount"));
		// 16.1 seconds of frames take the display 16 whole seconds down, from 3:30 to 3:14.
		Do("wait 16.1");
		Assert.Equal("3:14", Text("timertext"));
		Do("wait 10");
		Assert.Equal("3:04", Text("timertext"));
		Do("key Escape", "wait 3");
		// Pausing sets timeScale to 0, so deltaTime is 0 and the clock stands still.
		Assert.Equal("3:04", Text("timertext"));
	}

	[Fact]
	public void KillingTheEnemiesCompletesTheLevel()
	{
		Open(2, 2);
		Do("shoot enemy1 60");
		// 60 damage leaves 40 hit points; the second shot takes it to −20 and hides the enemy, and
		// the third returns early so enemiesLeft falls only once.
		Assert.True(Shown("enemy1"));
		Do("shoot enemy1 60", "shoot enemy1 60");
		Assert.False(Shown("enemy1"));
		Assert.Equal("2/3", Text("enemycount"));
		Do("shoot enemy2 100");
		Assert.Equal(0, Count("ad: unity and admob"));
		Do("shoot enemy3 100");
		Assert.Equal(1, Count("ad: unity and admob"));
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0);
		Assert.True(Shown("levelComplete") && !Shown("Cf2") && !Shown("FpsPlayer") && !Shown("ToBecontinue"));
		Assert.True(PlayerPrefs.GetInt("levels") == 2 && PlayerPrefs.GetInt("unlocked") == 3);
		Do("key Escape");
		Assert.False(Shown("levelpaus"));
		// Checks that replaying a level does not lower a higher unlocked value.
		PlayerPrefs.SetInt("unlocked", 5);
		Do("click levelsManager.Restart", "shoot enemy1 100", "shoot enemy2 100", "shoot enemy3 100");
		Assert.True(Shown("levelComplete") && PlayerPrefs.GetInt("unlocked") == 5);
	}

	[Fact]
	public void TheLastLevelShowsToBeContinued()
	{
		Open(2, 5);
		for (int i = 1; i <= 5; i++)
			Do("shoot enemy" + i + " 100");
		Assert.True(Shown("levelComplete") && Shown("ToBecontinue"));
		Assert.Equal(5, PlayerPrefs.GetInt("unlocked"));
	}

	[Fact]
	public void TimeOutFailsTheLevelOnce()
	{
		Open(2, 1);
		Do("wait 119");
		Assert.False(Shown("levelfailed"));
		Do("wait 2", "key Escape");
		// Escaping after the failure adds no second ad, so the failure fired once.
		Assert.Equal(1, Count("ad: unity and admob"));
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0);
		Assert.True(Shown("levelfailed") && !Shown("Cf2") && !Shown("FpsPlayer") && !Shown("levelpaus"));
	}

	[Fact]
	public void PauseResumeRestartAndLeave()
	{
		Open(2, 1);
		HoldEscape();
		Assert.True(Shown("levelpaus") && Time.timeScale == 0);
		Assert.Equal(1, Count("ad: unity"));
		Do("click levelsManager.resume");
		Assert.True(!Shown("levelpaus") && Shown("Cf2") && Time.timeScale == 1);
		Do("key Escape", "click levelsManager.Restart", "wait 2.1");
		Assert.Equal(2, Count("scene 2"));
		// Restart reloaded scene 2, and the clock runs 2.1 seconds from 2:00.
		Assert.Equal("1:58", Text("timertext"));
		foreach (var leave in new[] { "BckToMenu", "next" })
		{
			Open(2, 1);
			Do("key Escape", "click levelsManager." + leave);
			Assert.Equal(0, Application.loadedLevel);
			Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
		}
	}

	[Fact]
	public void EndPointCompletesThreeSecondsAfterThePlayerEnters()
	{
		Open(2, 1);
		// The endpoint ignores a non-player collider; for the player, it completes three seconds
		// later.
		Do("enter Endpoint enemy1", "wait 4");
		Assert.False(Shown("levelComplete"));
		Do("enter Endpoint FpsPlayer", "wait 2.9");
		Assert.False(Shown("levelComplete"));
		Do("wait 0.2", "key Escape");
		Assert.True(Shown("levelComplete") && !Shown("Cf2") && !Shown("levelpaus"));
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0);
	}

	[Fact]
	public void DialogShowsForFiveSeconds()
	{
		Open(2, 1);
		Do("enter DialogBox enemy1");
		Assert.False(Shown("Dilogbox"));
		Do("enter DialogBox FpsPlayer");
		Assert.True(Shown("Dilogbox"));
		Do("wait 5", "enter DialogBox FpsPlayer");
		// Destroy removed Dilogbox from the scene list, and the second enter still must not throw.
		Assert.Null(Engine.Find("Dilogbox"));
	}

	[Fact]
	public void SpinTurnsAboutUpWithGameTime()
	{
		Open(2, 1);
		var spin = Engine.Find("Spin").transform;
		Do("wait 1");
		Assert.Equal(10, spin.eulerAngles.y, 0.01);
		Assert.Equal(0, spin.eulerAngles.x);
		Do("key Escape");
		var turned = spin.eulerAngles.y;
		Do("wait 1");
		// A paused game has deltaTime 0, so Spin stays where it was.
		Assert.Equal(turned, spin.eulerAngles.y);
	}

	[Fact]
	public void PlayerStartsAtTheMarker()
	{
		Open(2, 1);
		// The player is moved to playerPosition, set to (10, 0, 5) in Program.Build.
		Assert.Equal(10, Engine.Find("FpsPlayer").transform.position.x);
		Assert.Equal(5, Engine.Find("FpsPlayer").transform.position.z);
	}
}
