/*
 * Holds a public hover flag, and keeps the last awoken instance statically.
 */
using UnityEngine;

public class MoveUI : MonoBehaviour 
{
	public static MoveUI instance;
	public bool mHover;

	void Awake () 
	{
		instance = this;
	}
}
