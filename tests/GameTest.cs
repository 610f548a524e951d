using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh launch: no saved prefs, time running, the game's statics at their first values; what is printed is kept.</summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		PlayerControl.life = 3;
		PlayerControl.ruongVang = 0;
		GameControler.flag = GameControler.offButton = GameControler.turnOffWin = true;
		GameControler.checkClock = false;
		HandleProgressBarPlayer.valueProcess = ProgressBarBoss.valueProcess = 1;
	}

	protected string Output => output.ToString ();

	protected static T Find<T> (string name) where T : class => GameObject.Find (name).GetComponent<T> ();

	/// <summary>A box with the tag where the hero stands, met in one frame.</summary>
	protected static GameObject Touch (string tag, bool trigger)
	{
		GameObject thing = new GameObject (tag) { tag = tag };
		thing.transform.position = PlayerControl.instancePlayer.transform.position;
		thing.AddComponent<BoxCollider2D> ().isTrigger = trigger;
		Engine.Frame ();
		return thing;
	}

	public void Dispose () => Console.SetOut (console);
}
