/*
 * Makes the second boss recast its rays at once when the player enters this trigger, outside its
 * own physics step.
 */
using UnityEngine;

public class CheckRay : MonoBehaviour 
{

	void Start () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		Debug.Log ("Check");

		if (coll.tag == "Player") 
        {
            BossControler2.instance.CheckRaycastX();
			Debug.Log("Check");
		}
	}
}
