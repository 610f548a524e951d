/*
 * Sets the shared attackBoss flag whenever this trigger touches an object tagged Boss1; nothing
 * here clears it.
 */
using UnityEngine;

public class AttackPlayer : MonoBehaviour 
{
    public static bool attackBoss = false;

	void Start () 
	{
	
	}

	void Update ()
	{
        
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Boss1")
        { 
            attackBoss = true;
        }
    }
}
