/*
 * Places the runner in the Runner scene and checks running, jumping, water, the flag and falling
 * out of the level. It reads velocity, dialogs, prefs and the logged output. Start reloads the
 * scene and teleports the player object before any frame runs.
 */
using UnityEngine;
using Xunit;

public class RunnerTests : GameTest
{
	Players runner;

	void Start (float x, float y)
	{
		Scenes.Load ("Runner");
		runner = GameObject.Find ("Player").GetComponent<Players> ();
		runner.transform.position = new Vector3 (x, y, 0);
	}

	[Fact]
	public void RunnerRunsAndJumpsOnlyFromTheGround ()
	{
		Start (0, 0.5f);
		Engine.Run (1);
		// The precision argument 1 compares to one decimal. One second of running covers about 3
		// units.
		Assert.Equal (3, runner.transform.position.x, 1);
		Engine.Press (KeyCode.Space);
		Engine.Frame ();
		// A press on the ground sets the vertical velocity to about 6.
		Assert.Equal (6, runner.playerBody2D.velocity.y, 1);
		Engine.Frame ();
		float rising = runner.playerBody2D.velocity.y;
		Engine.Press (KeyCode.Space);
		Engine.Frame ();
		Engine.Release (KeyCode.Space);
		// A press in the air gives no new jump, so the velocity keeps falling below the earlier
		// frame's. Release keeps the key from staying held.
		Assert.True (runner.playerBody2D.velocity.y < rising);
	}

	[Fact]
	public void WaterFailsTheLevelWithASplash ()
	{
		// Starting at x 8, the runner reaches the water within 2 s.
		Start (8, 0.5f);
		Engine.Run (2);
		Assert.NotNull (GameObject.Find ("LevelFailedDialog"));
		Assert.NotNull (GameObject.Find ("waterEffect(Clone)"));
		Assert.Contains ("Sound: waterSound", Output);
	}

	[Fact]
	public void FlagCompletesAndAFallBelowTheLevelFails ()
	{
		Start (29, 0.5f);
		Engine.Run (0.5f);
		Assert.NotNull (GameObject.Find ("LevelCompletedDialog"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Runner_completed"));
		// Start loads the scene again. At y -6 the runner is below the level, and the fail shows
		// on the first frame.
		Start (20, -6);
		Engine.Frame ();
		Assert.NotNull (GameObject.Find ("LevelFailedDialog"));
	}
}
