/*
 * Checks the menu's platform services: sign-in, score posting, achievements, push registration
 * with its event callbacks, and the share buttons. Each test loads Menu and asserts on lines in
 * Output.
 */
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void GooglePlaySignsInAndReachesTheLeaderboardAndAchievements ()
	{
		Scenes.Load ("Menu");
		Engine.Frame ();
		GooglePlayService service = Find<GooglePlayService> ("GooglePlayServices");
		// Loading the menu leaves PlayGamesPlatform as the active Social platform, already signed
		// in.
		Assert.IsType<PlayGamesPlatform> (Social.Active);
		Assert.Contains ("Signed in as the local player", Output);
		service.addScoreLeaderBoard (500);
		// The cap4 field is the ID that is logged as YOUR_ACHIEVEMENT_ID_4.
		service.unlockAchievements (service.cap4);
		service.showLeaderBoardUI ();
		service.ShowAchievementsUI ();
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID: 500", Output);
		Assert.Contains ("Achievements: YOUR_ACHIEVEMENT_ID_4 100%", Output);
	}

	/// <summary>
	/// The posted score drops the fraction, so 1234.9 posts 1234. A total of 1000 unlocks nothing
	/// while 1234.9 unlocks the first achievement, so the first threshold lies between them.
	/// </summary>
	[Theory]
	[InlineData (1000, "1000", "")]
	[InlineData (1234.9f, "1234", "YOUR_ACHIEVEMENT_ID_1 100%")]
	[InlineData (12000, "12000", "YOUR_ACHIEVEMENT_ID_1 100%, YOUR_ACHIEVEMENT_ID_2 100%, YOUR_ACHIEVEMENT_ID_3 100%")]
	[InlineData (25000, "25000", "YOUR_ACHIEVEMENT_ID_1 100%, YOUR_ACHIEVEMENT_ID_2 100%, YOUR_ACHIEVEMENT_ID_3 100%, YOUR_ACHIEVEMENT_ID_4 100%, YOUR_ACHIEVEMENT_ID_5 100%")]
	public void LeaderboardGetsTheTotalAndEveryAchievementItPassed (float total, string posted, string achievements)
	{
		PlayerPrefs.SetFloat ("ScoreTotalLevel", total);
		Scenes.Load ("Menu");
		Engine.Frame ();
		Find<ScoresLeaderboard> ("GooglePlayServices").ButtonShowLeadboard ();
		Social.ShowAchievementsUI ();
		// The trailing newline makes each match a whole line, so a longer score or an extra
		// achievement fails.
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID: " + posted + "\n", Output);
		Assert.Contains ("Achievements: " + achievements + "\n", Output);
	}

	[Fact]
	public void PushRegistersOnceWithTheAccountAndHandlesItsEvents ()
	{
		Scenes.Load ("Menu");
		Engine.Frame ();
		// Loading the menu alone must log each of these as a complete line.
		foreach (string line in new[] { "173.194.127.233", "Registered!!! reg:YOUR_GCM_SENDER_ID", "App server registered reg:YOUR_GCM_SENDER_ID for " + System.Environment.UserName + "@localhost", "Toast: sellato", "Successed" })
			Assert.Contains (line + "\n", Output);
		EventHandler.Instance.dispatch ("OnRegistered", "reg:YOUR_GCM_SENDER_ID");
		// Skip(1) leaves one piece per match, so dispatching the same registration again must not
		// log it a second time.
		Assert.Single (Output.Split ("App server registered").Skip (1));
		EventHandler.Instance.dispatch ("OnMessage", new Dictionary<string, object> { { "title", "Hi" }, { "count", 2 } });
		// The message payload is logged as key=value lines in the dictionary's order.
		Assert.Contains ("Message!!!Message: \ntitle=Hi\ncount=2\n", Output);
		EventHandler.Instance.dispatch ("OnDeleteMessages", 3);
		EventHandler.Instance.dispatch ("OnUnregistered", "reg:1");
		EventHandler.Instance.dispatch ("OnError", "SERVICE_NOT_AVAILABLE");
		Assert.Contains ("DeleteMessages!!! 3", Output);
		Assert.Contains ("Unregistered!!! reg:1", Output);
		Assert.Contains ("OnErrorCallback :SERVICE_NOT_AVAILABLE", Output);
	}

	[Fact]
	public void ShareButtonsShareTextPictureAndMail ()
	{
		Scenes.Load ("Menu");
		// Each click hits a button at a fraction of the screen height, with a frame between
		// clicks.
		foreach (float y in new[] { 0.1f, 0.2f, 0.35f })
		{
			Engine.Click (400, y * Screen.height);
			Engine.Frame ();
		}
		Assert.Contains ("Shared text\nShared picture\nShared mail\n", Output);
		// After the clicks, the button style's font size is 24.
		Assert.Equal (24, GUI.skin.button.fontSize);
	}
}
