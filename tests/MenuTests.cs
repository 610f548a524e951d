/*
 * Drives the menu and level-select scenes through their controller methods, then checks the logged
 * output and which scene ends up loaded. Each fact builds on the GameTest helpers: Scenes.Load,
 * Engine.Frame, Find and the collected Output text.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensTheLevelSelectTheLeaderboardAndTheGamesPages ()
	{
		Scenes.Load ("Menu");
		Engine.Frame ();
		GameControlerMenu menu = Find<GameControlerMenu> ("GameControlerMenu");
		menu.ButtonShowLeadboard ();
		menu.ButtonMarket ();
		menu.ButtonLike ();
		// The asserts run after all three buttons, so each button's line only has to appear
		// somewhere in the log.
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID", Output);
		Assert.Contains ("Open URL: market://details?id=com.lanvaria.aladanh", Output);
		Assert.Contains ("Open URL: https://m.facebook.com/pages/Example-Game-Page/1234567890", Output);
		menu.ButtonPlayMenu ();
		Engine.Frame ();
		Assert.Equal ("Seasson", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectShowsTheSavedTotalAndGoesBackToTheSeason ()
	{
		PlayerPrefs.SetFloat ("ScoreTotalLevel", 450);
		// The static flag is cleared first, so the later check proves that ClickBackSeason set it.
		GameControlerLevel.update = false;
		Scenes.Load ("Seasson");
		Engine.Frame ();
		UILabel label = Find<UILabel> ("ScoresLevel");
		Assert.Equal ("450", label.text);
		Find<GameControlerLevel> ("GameControlerLevel").ClickBackSeason ();
		Engine.Frame ();
		Assert.True (GameControlerLevel.update);
		Assert.Equal ("Seasson", Application.loadedLevelName);
		// The scene name stays Seasson, so a different label instance is what shows the scene was
		// loaded again.
		Assert.NotSame (label, Find<UILabel> ("ScoresLevel"));
	}
}
