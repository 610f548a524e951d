using System;
using UnityEngine;

/// <summary>
/// The start: the menu, the level select, then Level1, where the hero walks right, jumps, shoots, opens the
/// three chests and reaches the castle door; the stars and scores saved are printed at the end.
/// </summary>
public static class Program
{
	static T Find<T> (string name) where T : class => GameObject.Find (name).GetComponent<T> ();

	public static void Main ()
	{
		Scenes.Load ("Menu");
		Engine.Run (0.5f);
		Find<GameControlerMenu> ("GameControlerMenu").ButtonPlayMenu ();
		Engine.Run (0.5f);
		Console.WriteLine ("Scene " + Application.loadedLevelName + ", total score " + Find<UILabel> ("ScoresLevel").text);
		// The select screen's level icon.
		Application.LoadLevel ("Level1");
		Engine.Run (2.1f);
		Console.WriteLine ("Scene " + Application.loadedLevelName + ", buttons shown: " + (GameObject.Find ("JumpButton") != null));
		PlayerControl hero = PlayerControl.instancePlayer;
		Engine.Press (KeyCode.RightArrow);
		hero.JumpPlayer ();
		Engine.Press (KeyCode.Space);
		while (!GameObject.Find ("LevelCompletedDialog"))
		{
			Engine.Run (1);
			Console.WriteLine ("hero x=" + hero.transform.position.x.ToString ("0.0") + " y=" + hero.transform.position.y.ToString ("0.0")
				+ " chests " + PlayerControl.ruongVang + " score " + Find<UILabel> ("ScoresLabel").text + " clock " + Find<UILabel> ("TimerClock").text);
		}
		Engine.Release (KeyCode.RightArrow);
		Engine.Run (1.5f);
		Console.WriteLine ("Level completed: stars " + (GameObject.Find ("Star1") != null) + " " + (GameObject.Find ("Star2") != null) + " " + (GameObject.Find ("Star3") != null)
			+ ", FinalScores " + Find<UILabel> ("FinalScores").text + ", StarWorld " + PlayerPrefs.GetFloat ("StarWorld") + ", ScoreTotalLevel " + PlayerPrefs.GetFloat ("ScoreTotalLevel"));
	}
}
