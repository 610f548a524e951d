using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	[Fact]
	public void WitchChasesShootsAndDiesOnTheFifteenthBulletThenTheEndingPlays ()
	{
		Scenes.Load ("Boss1");
		Engine.Run (1.1f);
		GameObject boss = GameObject.Find ("Boss");
		PlayerControl hero = PlayerControl.instancePlayer;
		// After 1.1 seconds the witch must already have moved left of x 8 and fired, and it must
		// face with a scale x of 0.8.
		Assert.True (boss.transform.position.x < 8);
		Assert.Equal (0.8f, boss.transform.localScale.x);
		Assert.NotNull (GameObject.Find ("Fire(Clone)"));
		// Each rocket appears on the boss and is met in the next frame. The collider check before
		// every shot shows that the first 14 hits leave the witch alive.
		for (int hit = 1; hit <= 15; hit++)
		{
			Assert.True (boss.GetComponent<Collider2D> ().enabled);
			Object.Instantiate (hero.rocket, boss.transform.position, Quaternion.identity);
			Engine.Frame ();
		}
		Assert.True (boss.GetComponent<Animator> ().GetBool ("Die"));
		Assert.True (boss.GetComponent<Rigidbody2D> ().isKinematic);
		Assert.False (boss.GetComponent<Collider2D> ().enabled);
		Assert.Equal (4, PlayerPrefs.GetInt ("LastWorld1"));
		Engine.Run (2.1f);
		Assert.NotNull (GameObject.Find ("theend"));
		Engine.Run (5);
		// GameObject.Find gives null once UIRoot is inactive or destroyed, and Object's bool
		// operator turns that null into false inside the or.
		Assert.False (boss.activeSelf || hero.gameObject.activeSelf || GameObject.Find ("UIRoot"));
		Assert.Equal (0, TimerClock.clock.myTimer);
		Assert.NotNull (GameObject.Find ("introEnd"));
		Assert.False (GameControler.offButton);
	}

	[Fact]
	public void GiantSeesWalksAttacksTurnsAndDiesOnTheFifteenthBlow ()
	{
		Scenes.Load ("Boss2");
		Engine.Run (0.5f);
		GameObject boss = GameObject.Find ("Boss2");
		Animator anim = boss.GetComponent<Animator> ();
		Assert.True (boss.transform.position.x < 10);
		Assert.True (anim.GetBool ("Walk"));
		Engine.Run (4);
		Assert.True (anim.GetBool ("Attack"));
		PlayerControl hero = PlayerControl.instancePlayer;
		// Standing one unit left of the giant for one frame costs one blow: the bar drops from 1
		// to 0.9.
		hero.transform.position = boss.transform.position + new Vector3 (-1, 0, 0);
		Engine.Frame ();
		Assert.Equal (0.9f, HandleProgressBarPlayer.valueProcess, 3);
		GameObject sword = hero.transform.Find ("Sword").gameObject;
		// The sword is on for one frame and off for the next. While its object is inactive the
		// pair drops out of the contact set, so each switch-on counts as a fresh enter, and 15 of
		// them kill the giant.
		for (int hit = 1; hit <= 15; hit++)
		{
			Assert.False (anim.GetBool ("Dead"));
			sword.SetActive (true);
			Engine.Frame ();
			sword.SetActive (false);
			Engine.Frame ();
		}
		Assert.True (anim.GetBool ("Dead"));
		Engine.Run (3.1f);
		Assert.False (boss.activeSelf);
		Assert.NotNull (GameObject.Find ("theend"));
		Engine.Run (4);
		Assert.Null (GameObject.Find ("UIRoot"));
		Assert.Equal (0, TimerClock.clock.myTimer);
		Assert.False (hero.gameObject.activeSelf);
		Assert.Equal (19, CameraFollow.instance.transform.position.x);
	}

	[Fact]
	public void GiantTurnsAtHitCheckAndTheHeroAtCheckRayMakesItLook ()
	{
		Scenes.Load ("Boss2");
		// The hero is sent to x -30 so that the giant cannot see him while it is placed at x 17,
		// where it must turn to face left.
		PlayerControl.instancePlayer.transform.position = new Vector3 (-30, 0.6f, 0);
		Engine.Frame ();
		GameObject boss = GameObject.Find ("Boss2");
		boss.transform.position = new Vector3 (17, 1, 0);
		Engine.Frame ();
		Assert.Equal (-1, boss.transform.localScale.x);
		PlayerControl.instancePlayer.transform.position = new Vector3 (2, 0.6f, 0);
		Engine.Frame ();
		// Console.WriteLine ends each line with Environment.NewLine, so this looks for two "Check"
		// lines printed one after the other.
		Assert.Contains ("Check" + System.Environment.NewLine + "Check", Output);
	}
}
