/*
 * Plays this object's audio source one second after Start, through Invoke.
 */
using UnityEngine;

public class DelayTurnOnMusic : MonoBehaviour 
{
	void Start () 
	{
		Invoke ("TurnOnMusic", 1f);
	}

	void TurnOnMusic ()
	{
		audio.Play ();
	}
}
