using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static readonly string[] buttons = { "BackButton", "ForwardButton", "ShotButton", "JumpButton" };

	[Fact]
	public void LevelStartHidesTheButtonsForTwoSecondsAndSetsTheLevelUp ()
	{
		HandleProgressBarPlayer.valueProcess = ProgressBarBoss.valueProcess = 0.3f;
		Scenes.Load ("Level1");
		Engine.Run (1.9f);
		foreach (string name in new[] { "Star1", "Star2", "Star3", "Star11", "Star22", "Star33", "LevelFailedDialog", "LevelCompletedDialog", "JumpButton" })
			Assert.Null (GameObject.Find (name));
		Assert.Equal (1, HandleProgressBarPlayer.slider.value);
		Assert.Equal (1, ProgressBarBoss.slider.value);
		Assert.Contains ("Interstitial loaded", Output);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1_completed"));
		Engine.Run (0.2f);
		foreach (string name in buttons)
			Assert.NotNull (GameObject.Find (name));
	}
}
