/*
 * Makes a platform sink after the player lands on it and removes it four seconds later.
 */
using UnityEngine;

public class FallingPlatform : MonoBehaviour 
{
	bool isFalling;
	float downSpeed;
	public float downTime;

	void Start ()
	{
	
	}

	void Update () 
	{
		if (isFalling) 
		{
			// downSpeed is a distance per frame that grows by deltaTime/downTime each frame. With
			// downTime 2 at 60 fps, it reaches 0.5 units per frame after one second.
			downSpeed += Time.deltaTime / downTime;
			transform.position = new Vector2(transform.position.x,transform.position.y - downSpeed);
        }
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "Player")
		{
			isFalling = true;
            // Each new player contact schedules another destroy call four seconds later.
            Invoke("DelayDestroy", 4f);
        }
    }

	void DelayDestroy()
	{
		Destroy(this.gameObject);
	}
}
