/*
 * Checks Level1's interface and progress rules: the start-up delay, the counters and icons,
 * pausing, failing, completing with stars and saved scores, and the buttons that change scene.
 * Complete loads a fresh Level1 and finishes it with a set number of chests and a set score.
 * PlayerPrefs are cleared only when a test begins, so saved bests carry over between Complete
 * calls within one test, and the comparisons with earlier results rely on that.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static readonly string[] buttons = { "BackButton", "ForwardButton", "ShotButton", "JumpButton" };

	[Fact]
	public void LevelStartHidesTheButtonsForTwoSecondsAndSetsTheLevelUp ()
	{
		// Both bars start at 0.3 so the checks below show that a level start refills both sliders
		// to 1.
		HandleProgressBarPlayer.valueProcess = ProgressBarBoss.valueProcess = 0.3f;
		Scenes.Load ("Level1");
		Engine.Run (1.9f);
		foreach (string name in new[] { "Star1", "Star2", "Star3", "Star11", "Star22", "Star33", "LevelFailedDialog", "LevelCompletedDialog", "JumpButton" })
			Assert.Null (GameObject.Find (name));
		Assert.Equal (1, HandleProgressBarPlayer.slider.value);
		Assert.Equal (1, ProgressBarBoss.slider.value);
		Assert.Contains ("Interstitial loaded", Output);
		Assert.Equal (0, PlayerPrefs.GetInt ("Level1_completed"));
		Engine.Run (0.2f);
		foreach (string name in buttons)
			Assert.NotNull (GameObject.Find (name));
	}

	[Fact]
	public void ScoresCoinsChestsAndHeartsAreShown ()
	{
		Scenes.Load ("Level1");
		Engine.Frame ();
		GameControler game = GameControler.instanceControler;
		UILabel scores = Find<UILabel> ("ScoresLabel");
		game.scoresTotal = 150;
		string shown = "";
		for (int frame = 0; frame < 20; frame++)
		{
			Engine.Frame ();
			shown += scores.text + " ";
		}
		// The label climbs by 10 each frame, from 0 to 150 in 15 frames, and then stays at the
		// target score.
		Assert.Equal ("0 10 20 30 40 50 60 70 80 90 100 110 120 130 140 150 150 150 150 150 ", shown);
		game.AddScore ();
		PlayerControl.ruongVang = 2;
		PlayerControl.life = 1;
		Engine.Frame ();
		// One AddScore shows a coin count of 1. Two chests light Star22 but not Star33, and one
		// life shows Heart1 but not Heart2.
		Assert.Equal ("1", Find<UILabel> ("CoinsLabel").text);
		Assert.NotNull (GameObject.Find ("Star22"));
		Assert.Null (GameObject.Find ("Star33"));
		Assert.NotNull (GameObject.Find ("Heart1"));
		Assert.Null (GameObject.Find ("Heart2"));
	}

	[Fact]
	public void EscapeAndThePauseButtonsStopAndResumeTime ()
	{
		Scenes.Load ("Level1");
		Engine.Run (2.1f);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal (0, Time.timeScale);
		Assert.Null (GameObject.Find ("JumpButton"));
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Engine.Release (KeyCode.Escape);
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (GameObject.Find ("JumpButton"));
		GameControler.instanceControler.ButtonPause ();
		// With offButton cleared, resuming restarts time but leaves the on-screen buttons hidden.
		GameControler.offButton = false;
		GameControler.instanceControler.ButtonResume ();
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("JumpButton"));
	}

	[Fact]
	public void LevelFailedShowsTheDialogHidesTheHeroAndShowsAnAd ()
	{
		Scenes.Load ("Level1");
		Engine.Frame ();
		GameObject pause = GameObject.Find ("Pause");
		GameControler.instanceControler.LevelFailed ();
		Assert.NotNull (GameObject.Find ("LevelFailedDialog"));
		// Failing turns off the pause button's collider and hides the hero. The ad follows between
		// 1.4 and 1.6 seconds later.
		Assert.False (pause.collider.enabled);
		Assert.Null (GameObject.Find ("Player"));
		Engine.Run (1.4f);
		Assert.DoesNotContain ("Interstitial shown", Output);
		Engine.Run (0.2f);
		Assert.Contains ("Interstitial shown", Output);
	}

	static GameControler Complete (int chests, float score)
	{
		Scenes.Load ("Level1");
		Engine.Frame ();
		PlayerControl.ruongVang = chests;
		GameControler.instanceControler.scoresTotal = score;
		GameControler.instanceControler.LevelCompleted ();
		return GameControler.instanceControler;
	}

	[Fact]
	public void LevelCompletedGivesStarsAndSavesOnlyTheGainOverTheBest ()
	{
		Complete (2, 300);
		Assert.NotNull (GameObject.Find ("Star2"));
		Assert.Null (GameObject.Find ("Star3"));
		Assert.Equal ("300", Find<UILabel> ("FinalScores").text);
		// Two chests give two stars and a final score of 300, saved under these keys.
		// Level1_completed is set only now, having been 0 at the start of the level.
		Assert.Equal (2, PlayerPrefs.GetFloat ("StarLevel2"));
		Assert.Equal (2, PlayerPrefs.GetFloat ("StarWorld"));
		Assert.Equal (300, PlayerPrefs.GetFloat ("ScoresPlay2"));
		Assert.Equal (300, PlayerPrefs.GetFloat ("ScoreTotalLevel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1_star_2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level1_star_3"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1_completed"));
		Engine.Run (1.1f);
		Assert.Contains ("Sound: winSound", Output);

		// Only the gain over the best counts. 450 after 300 adds 150, giving 450, and three stars
		// lift StarWorld from 2 to 3. A later 200 with one star adds nothing to either.
		Complete (3, 450);
		Assert.Equal (450, PlayerPrefs.GetFloat ("ScoreTotalLevel"));
		Assert.Equal (3, PlayerPrefs.GetFloat ("StarWorld"));
		Complete (1, 200);
		Assert.Equal (450, PlayerPrefs.GetFloat ("ScoreTotalLevel"));
		Assert.Equal (3, PlayerPrefs.GetFloat ("StarWorld"));
	}

	[Fact]
	public void ReplayNextLevelAndMenuLoadTheirScenes ()
	{
		GameControler game = Complete (2, 300);
		PlayerControl.life = 1;
		// Replay resets chests to 0 and life to 3 at once. The scene reloads, with a new
		// controller, between 1.4 and 1.6 seconds later.
		game.ButtonReplay ();
		Assert.Equal (0, PlayerControl.ruongVang);
		Assert.Equal (3, PlayerControl.life);
		Engine.Run (1.4f);
		Assert.Same (game, GameControler.instanceControler);
		Engine.Run (0.2f);
		Assert.NotSame (game, GameControler.instanceControler);
		Assert.Equal ("Level1", Application.loadedLevelName);

		GameControler.instanceControler.ButtonNextLevel ();
		// Application.LoadLevel takes effect at the end of the frame, so one frame is enough for
		// Runner to load and for season 2 to be saved.
		Engine.Frame ();
		Assert.Equal ("Runner", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("Seasson"));

		GameControler.instanceControler.ButtonMenu ();
		// The menu button starts the menu music at once. Seasson loads between 1.4 and 1.6 seconds
		// later.
		Assert.True (Find<AudioSource> ("ScriptsMenu").isPlaying);
		Engine.Run (1.4f);
		Assert.Equal ("Runner", Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("Seasson", Application.loadedLevelName);
	}
}
