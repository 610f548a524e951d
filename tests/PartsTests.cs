/*
 * Loads Level1 or Boss1 and checks single level pieces by moving the hero and stepping the engine.
 * Start loads a scene, runs one frame and then keeps the static player instance. Put teleports the
 * hero and runs one frame, so position checks react before each assert.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	/// <summary>
	/// Start sets this, so every Put in a test must follow a Start.
	/// </summary>
	PlayerControl hero;

	void Start (string scene)
	{
		Scenes.Load (scene);
		Engine.Frame ();
		hero = PlayerControl.instancePlayer;
	}

	void Put (float x, float y)
	{
		hero.transform.position = new Vector3 (x, y, 0);
		Engine.Frame ();
	}

	[Fact]
	public void ClockCountsDownOnceTheOverlayClearsAndFailsTheLevelOnce ()
	{
		Start ("Level1");
		// Engine.Run steps add up. The totals are 0.5 s with the timer untouched, 2 s with the
		// label at 3 in red, 4.8 s at 0, then 7.8 s.
		TimerClock.clock.myTimer = 4.72f;
		UILabel label = Find<UILabel> ("TimerClock");
		Engine.Run (0.5f);
		Assert.Equal (4.72f, TimerClock.clock.myTimer);
		Engine.Run (1.5f);
		Assert.Equal ("3", label.text);
		Assert.Equal (Color.red, label.color);
		Engine.Run (2.8f);
		Assert.Equal ("0", label.text);
		Engine.Run (3);
		Assert.NotNull (GameObject.Find ("LevelFailedDialog"));
		// The number of pieces from Split minus one is the number of matches, so the extra 3 s
		// after zero still give exactly one interstitial.
		Assert.Equal (1, Output.Split ("Interstitial shown").Length - 1);
	}

	[Fact]
	public void IntroFadesIntoTheStoryThenOpensTheLevelAndIsSkippedNextTime ()
	{
		Start ("Boss1");
		// A 1.9 s step and then a 0.2 s step bracket the moment Story2 appears, near 2 s in total.
		Engine.Run (1.9f);
		Assert.Null (GameObject.Find ("Story2"));
		Engine.Run (0.2f);
		Assert.NotNull (GameObject.Find ("Story2"));
		Assert.Null (GameObject.Find ("JumpButton"));
		Engine.Run (2);
		Assert.Null (GameObject.Find ("Intro"));
		Assert.Null (GameObject.Find ("Skip"));
		// By 4.1 s in total the intro and Skip are gone and Story is saved as 2. The jump button
		// then shows by 6.2 s.
		Assert.Equal (2, PlayerPrefs.GetInt ("Story"));
		Engine.Run (2.1f);
		Assert.NotNull (GameObject.Find ("JumpButton"));
		// The Story value stays set after the first run, so loading Boss1 again goes straight past
		// the intro.
		Start ("Boss1");
		Assert.Null (GameObject.Find ("Intro"));
		Assert.NotNull (GameObject.Find ("Alpha"));
	}

	[Fact]
	public void BarsFollowTheirValues ()
	{
		Start ("Level1");
		HandleProgressBarPlayer.valueProcess = 0.4f;
		ProgressBarBoss.valueProcess = 0.3f;
		// One frame lets the sliders pick up the static values.
		Engine.Frame ();
		Assert.Equal (0.4f, Find<UISlider> ("PlayerBar").value);
		Assert.Equal (0.3f, Find<UISlider> ("BossBar").value);
	}

	[Fact]
	public void FallingPlatformDropsFasterAndFasterAndGoesFourSecondsAfterTheTouch ()
	{
		Start ("Level1");
		GameObject platform = GameObject.Find ("FallingPlatform");
		Put (-6, 3.9f);
		Engine.Run (0.3f);
		float y0 = platform.transform.position.y;
		// The hero lands on the platform at (-6, 3.9). After 0.3 s the platform has already
		// dropped below y 3.
		Assert.True (y0 < 3);
		Engine.Frame ();
		float y1 = platform.transform.position.y;
		Engine.Frame ();
		// The second frame's drop is larger than the first, so the fall speeds up.
		Assert.True (y1 - platform.transform.position.y > y0 - y1);
		Engine.Run (3.4f);
		// Unity's bool conversion of an object turns false once it is destroyed. About 3.7 s in
		// the platform is still there, and by about 4.1 s it is gone.
		Assert.True (platform);
		Engine.Run (0.4f);
		Assert.False (platform);
	}

	[Fact]
	public void ObstacleFailsTheLevelWhenTheHeroIsInside ()
	{
		Start ("Level1");
		// At x -12 the hero is outside the obstacle, and at x -10 it is inside.
		Put (-12, 0.6f);
		Assert.Null (GameObject.Find ("LevelFailedDialog"));
		Put (-10, 0.6f);
		Assert.NotNull (GameObject.Find ("LevelFailedDialog"));
	}

	[Fact]
	public void PoolHandsOutFreeCopiesAtItsPlaceAndTakesThemBack ()
	{
		Start ("Level1");
		ObjectPool.instance.GetPoolObj ();
		GameObject first = GameObject.Find ("Coin(Clone)");
		// The first copy appears at the pool's x of -14.
		Assert.Equal (-14, first.transform.position.x);
		// Renaming a copy takes it out of the name search. After the third call no Coin(Clone) is
		// found, so no third copy is active.
		first.name = "First";
		ObjectPool.instance.GetPoolObj ();
		GameObject.Find ("Coin(Clone)").name = "Second";
		ObjectPool.instance.GetPoolObj ();
		Assert.Null (GameObject.Find ("Coin(Clone)"));
		ObjectPool.instance.DeActive ();
		Assert.False (first.activeSelf);
		// GameObject.Find sees only active objects, so DeActive turned off the first copy and left
		// Second active.
		Assert.NotNull (GameObject.Find ("Second"));
	}

	[Fact]
	public void TorchAnimatesOnlyWhileTheHeroIsCloserThanItsDistance ()
	{
		Start ("Level1");
		Animator torch = Find<Animator> ("Torch");
		Assert.True (torch.enabled);
		// At x 2 the torch stops and at x 1.9 it animates, so its distance lies between the two.
		Put (2, 1);
		Assert.False (torch.enabled);
		Put (1.9f, 1);
		Assert.True (torch.enabled);
	}

	[Fact]
	public void LightAttackAndScrollMarkersReact ()
	{
		Start ("Level1");
		Put (-18, 0.6f);
		Assert.True (Find<Animator> ("LightMark").GetBool ("Light"));
		Assert.DoesNotContain ("Hello", Output);
		// The scroll is moved onto the hero's spot at x -23, which logs Hello.
		GameObject.Find ("Scroll").transform.position = new Vector3 (-23, 0, 0);
		Engine.Frame ();
		Assert.Contains ("Hello", Output);
		// The static flag is reset first, so the check proves that touching Boss1 set it.
		AttackPlayer.attackBoss = false;
		Start ("Boss1");
		Touch ("Boss1", true);
		Assert.True (AttackPlayer.attackBoss);
	}
}
