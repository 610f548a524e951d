using System;
using UnityEngine;

/// <summary>The start: loads the first level and walks the hero to the right for a few seconds.</summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Load ("Level1");
		Console.WriteLine ("Level1 loaded; buttons shown: " + (GameObject.Find ("JumpButton") != null));
		Engine.Press (KeyCode.RightArrow);
		for (int second = 1; second <= 4; second++)
		{
			Engine.Run (1);
			Console.WriteLine ("t=" + second + "s hero x=" + PlayerControl.instancePlayer.transform.position.x.ToString ("0.0")
				+ " buttons shown: " + (GameObject.Find ("JumpButton") != null) + " clock: " + GameObject.Find ("TimerClock").GetComponent<UILabel> ().text);
		}
		Engine.Release (KeyCode.RightArrow);
	}
}
