/*
 * Drives the hero in Level1 and checks what follows: running, jumping, shooting, damage, pickups,
 * checkpoints, doors and falling. Start reloads the scene, lets it run for a while and takes the
 * hero instance. Touch puts a tagged box on the hero for one frame, so each contact goes through
 * the real contact messages. Statics such as life and ruongVang are not reset between loads within
 * one test, so a test sets them itself where it needs them.
 */
using UnityEngine;
using Xunit;

public class HeroTests : GameTest
{
	PlayerControl hero;

	void Start (float seconds)
	{
		Scenes.Load ("Level1");
		Engine.Run (seconds);
		hero = PlayerControl.instancePlayer;
	}

	float X => hero.transform.position.x;
	Rigidbody2D Body => hero.GetComponent<Rigidbody2D> ();

	[Fact]
	public void ArrowsAndOnScreenButtonsRunAndTurnTheHero ()
	{
		Start (2.1f);
		GameObject.Find ("BackButton").SendMessage ("OnPress", true);
		Engine.Run (1);
		// A second of running covers three units: from x 0 to -3, then back to 0 under the right
		// arrow. Half a second after the button is released the hero has not moved.
		Assert.Equal (-3, X, 1);
		Assert.False (hero.facingRight);
		Assert.True (hero.transform.localScale.x < 0);
		GameObject.Find ("BackButton").SendMessage ("OnPress", false);
		Engine.Run (0.5f);
		Assert.Equal (-3, X, 1);
		Engine.Press (KeyCode.RightArrow);
		Engine.Run (1);
		Engine.Release (KeyCode.RightArrow);
		Assert.Equal (0, X, 1);
		Assert.True (hero.transform.localScale.x > 0);
	}

	[Fact]
	public void HeroJumpsOnceMoreInTheAirButNotAThirdTime ()
	{
		Start (0.1f);
		// Each jump sets the upward speed to 8. A second jump in the air does it again and spawns
		// the double-jump effect. A third, from either the key handler or the on-screen button,
		// leaves the falling speed as it is.
		hero.JumpPlayer ();
		Assert.Equal (8, Body.velocity.y, 3);
		Engine.Run (0.2f);
		hero.JumpPlayer ();
		Assert.Equal (8, Body.velocity.y, 3);
		Assert.NotNull (GameObject.Find ("doubleEffect(Clone)"));
		Engine.Run (0.2f);
		float falling = Body.velocity.y;
		hero.JumpPlayer ();
		Assert.Equal (falling, Body.velocity.y);
		hero.JumpHandlerUI ();
		Assert.Equal (falling, Body.velocity.y);
		Engine.Run (2);
		// After two seconds the hero has landed at y 0.6. Being on the ground again lets the
		// button jump.
		Assert.Equal (0.6f, hero.transform.position.y, 2);
		hero.JumpHandlerUI ();
		Assert.True (Body.velocity.y > 7);
	}

	[Fact]
	public void ShootingFiresARocketOncePerCooldownTheWayTheHeroFaces ()
	{
		Start (0.1f);
		Engine.Press (KeyCode.Space);
		Engine.Frame ();
		Engine.Release (KeyCode.Space);
		// The Space frame and this call each print the attack sound, which makes two, yet only one
		// rocket exists once the first is renamed. The second shot falls inside the cooldown.
		hero.ShotBullet ();
		GameObject rocket = GameObject.Find ("Rocket(Clone)");
		Assert.Equal (new Vector2 (20, 5), rocket.GetComponent<Rigidbody2D> ().velocity);
		rocket.name = "First";
		Assert.Null (GameObject.Find ("Rocket(Clone)"));
		Assert.Equal (2, Output.Split ("Sound: playerAttackSound").Length - 1);
		Assert.True (hero.anim.GetBool ("Attack"));
		Engine.Press (KeyCode.LeftArrow);
		// After 0.2 seconds the cooldown has passed, and running left turns the hero, so the
		// rocket's horizontal speed flips from 20 to -20.
		Engine.Run (0.2f);
		Engine.Release (KeyCode.LeftArrow);
		hero.ShotBullet ();
		Assert.Equal (new Vector2 (-20, 5), GameObject.Find ("Rocket(Clone)").GetComponent<Rigidbody2D> ().velocity);
	}

	[Fact]
	public void HitsDrainTheBarFireTakesALifeAndAnEmptyBarFailsTheLevel ()
	{
		Start (0.1f);
		// The three trigger hits and the solid barrel each take 0.1, so four hits bring the bar
		// from 1 to 0.6. Each box is switched off at once so that it does not touch the hero again
		// in the next frame.
		foreach (string tag in new[] { "Hammer", "bulletBoss", "Boss" })
			Touch (tag, true).SetActive (false);
		Touch ("ThungLan", false);
		Assert.Equal (0.6f, HandleProgressBarPlayer.valueProcess, 3);
		Touch ("Fire", true).SetActive (false);
		Assert.Equal (0.5f, HandleProgressBarPlayer.valueProcess, 3);
		Assert.Equal (2, PlayerControl.life);
		GameObject fire = Touch ("Fire", true);
		// Fire left touching the hero for half a second takes only one more life, from 2 to 1, not
		// one per frame.
		Engine.Run (0.5f);
		fire.SetActive (false);
		Assert.Equal (1, PlayerControl.life);
		HandleProgressBarPlayer.valueProcess = 0.9f;
		hero.EnergyPlayer ();
		// Energy adds 0.5, from 0.9 to 1.4, which goes past 1. A second call adds nothing.
		Assert.Equal (1.4f, HandleProgressBarPlayer.valueProcess, 3);
		hero.EnergyPlayer ();
		Assert.Equal (1.4f, HandleProgressBarPlayer.valueProcess, 3);
		HandleProgressBarPlayer.valueProcess = 0;
		Engine.Frame ();
		Assert.True (hero.anim.GetBool ("Die"));
		// The failed dialog is due two seconds after the hero dies: it is missing at 1.9 seconds
		// and present at 2.1.
		Engine.Run (1.9f);
		Assert.Null (GameObject.Find ("LevelFailedDialog"));
		Engine.Run (0.2f);
		Assert.NotNull (GameObject.Find ("LevelFailedDialog"));
		Engine.Run (3f);
		// A split giving two parts means "Interstitial shown" was printed exactly once.
		Assert.Equal (2, Output.Split ("Interstitial shown").Length);
	}

	[Fact]
	public void FallingOnADeadlyThingFailsAtOnceAndTheCameraStops ()
	{
		Start (0.1f);
		Touch ("Dead", false);
		Assert.NotNull (GameObject.Find ("LevelFailedDialog"));
		Assert.False (hero.gameObject.activeSelf);
		Assert.False (CameraFollow.instance.enabled);
	}

	[Fact]
	public void PickupsGiveLifeTimeAndChestsAndAreDestroyed ()
	{
		Start (0.1f);
		GameControler game = GameControler.instanceControler;
		GameObject heart = Touch ("Heart", false);
		// A heart at full life leaves life at 3 and gives 50 points instead. At life 2 it gives
		// the life back.
		Assert.Equal (3, PlayerControl.life);
		Assert.Equal (50, game.scoresTotal);
		PlayerControl.life = 2;
		Touch ("Heart", false);
		Assert.Equal (3, PlayerControl.life);
		float clock = TimerClock.clock.myTimer;
		GameObject sandTimer = Touch ("SandTimer", false);
		// The clock keeps running during the touch frame, so the 60 added seconds are checked to
		// one decimal place.
		Assert.Equal (clock + 60, TimerClock.clock.myTimer, 1);
		GameObject chest = Touch ("RuongVang", true);
		Assert.Equal (1, PlayerControl.ruongVang);
		Assert.Equal (300, game.scoresTotal);
		Assert.NotNull (GameObject.Find ("ruongEffect(Clone)"));
		Assert.NotNull (GameObject.Find ("labelEffect150(Clone)"));
		Engine.Frame ();
		// The pickups are destroyed at the end of the touch frame, so one more frame later every
		// one of them converts to false.
		Assert.False (heart || sandTimer || chest);
	}

	[Fact]
	public void CheckpointSavesItsPlaceForTheHeroToReturnTo ()
	{
		Start (0.1f);
		hero.transform.position = new Vector3 (5, 0.6f, 0);
		// Touching the checkpoint at x 5 saves that place under InitX0. SetPosInit then brings the
		// hero back there from x -2.
		Touch ("CheckInit", false);
		hero.transform.position = new Vector3 (-2, 0.6f, 0);
		hero.SetPosInit ();
		Assert.Equal (5, X);
		Assert.Equal (0.6f, hero.transform.position.y, 3);
		Assert.Equal (5, PlayerPrefs.GetFloat ("InitX0"));
	}

	[Fact]
	public void CastleDoorsWantThreeChests ()
	{
		Start (0.1f);
		Animator gate = GameObject.Find ("Gate").GetComponent<Animator> ();
		PlayerControl.ruongVang = 2;
		// With two chests, Door1 closes a gate that was opened by hand and shows the castle label,
		// and no completion follows.
		Touch ("Door", true).SetActive (false);
		gate.SetBool ("Open", true);
		Touch ("Door1", true).SetActive (false);
		Assert.False (gate.GetBool ("Open"));
		Engine.Run (2);
		Assert.NotNull (GameObject.Find ("CastleLabel"));
		Assert.Null (GameObject.Find ("LevelCompletedDialog"));

		// Each Start reloads the scene. With three chests the door sets off the firework and
		// completes the level between 1.9 and 2.1 seconds later.
		Start (0.1f);
		PlayerControl.ruongVang = 3;
		Touch ("Door", true);
		Assert.NotNull (GameObject.Find ("Firework"));
		Engine.Run (1.9f);
		Assert.Null (GameObject.Find ("LevelCompletedDialog"));
		Engine.Run (0.2f);
		Assert.NotNull (GameObject.Find ("LevelCompletedDialog"));

		Start (0.1f);
		Touch ("Door1", true);
		Assert.True (GameObject.Find ("Gate").GetComponent<Animator> ().GetBool ("Open"));
		Engine.Run (2.1f);
		Assert.NotNull (GameObject.Find ("LevelCompletedDialog"));

		Start (0.1f);
		Touch ("Flag", false);
		Assert.NotNull (GameObject.Find ("LevelCompletedDialog"));
	}

	[Fact]
	public void FallMonsterTurnsTheHeroIntoATriggerUntilUnFall ()
	{
		Start (0.1f);
		// Gravity rises to 2 at once, but the hero's box turns into a trigger only after a short
		// delay. UnFallMonster sets gravity to 5 and makes the box solid again.
		hero.FallMonster ();
		Assert.Equal (2, Body.gravityScale);
		Assert.False (hero.GetComponent<Collider2D> ().isTrigger);
		Engine.Run (0.1f);
		Assert.True (hero.GetComponent<Collider2D> ().isTrigger);
		hero.UnFallMonster ();
		Assert.Equal (5, Body.gravityScale);
		Assert.False (hero.GetComponent<Collider2D> ().isTrigger);
	}
}
