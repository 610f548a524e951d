/*
 * Plays the Light animation trigger each time a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class LightMark : MonoBehaviour 
{
	Animator anim;

	void Start () 
	{
		anim = GetComponent<Animator> ();
	}

	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "Player") 
		{
			anim.SetTrigger("Light");
			Debug.Log("cham den");
		}
	}
}
