using UnityEngine;
using Xunit;

/// <summary>The engine rules that the game rests on, seen through the game's own scripts.</summary>
public class EngineTests : GameTest
{
	[Fact]
	public void InvokeWaitsWhileTimeIsStopped ()
	{
		Scenes.Load ("Level1");
		GameControler.instanceControler.PauseGame ();
		// The jump button is due two seconds after the level starts. Three seconds spent paused do
		// not count toward that, and 2.1 seconds of running time then bring it up.
		Engine.Run (3);
		Assert.Null (GameObject.Find ("JumpButton"));
		GameControler.instanceControler.ResumeGame ();
		Engine.Run (2.1f);
		Assert.NotNull (GameObject.Find ("JumpButton"));
	}

	[Fact]
	public void FindSeesOnlyActiveObjects ()
	{
		Scenes.Load ("Level1");
		Engine.Frame ();
		Assert.Null (GameObject.Find ("Star1"));
		GameObject star = GameObject.Find ("UIRoot").transform.Find ("Star1").gameObject;
		star.SetActive (true);
		Assert.Same (star, GameObject.Find ("Star1"));
		// Star1 sits under UIRoot, so switching UIRoot off hides it from Find through
		// activeInHierarchy, even though Star1 itself is still active.
		GameObject.Find ("UIRoot").SetActive (false);
		Assert.Null (GameObject.Find ("Star1"));
	}
}
