/*
 * Opens and closes the door by setting the Animator's "Open" bool; the last awoken instance
 * becomes the static one.
 */
using UnityEngine;

public class DoorHandle : MonoBehaviour 
{
	public static DoorHandle instance;
	Animator anim;

	void Awake () 
	{
		instance = this;
		anim = GetComponent<Animator> ();
	}

	public void Opening ()
	{
		anim.SetBool ("Open", true);
	}

	public void Close ()
	{
		anim.SetBool ("Open", false);
	}
}
