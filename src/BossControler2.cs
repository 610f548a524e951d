/*
 * Drives the second boss as a ground walker that senses the player with two horizontal raycasts.
 * Each physics step, Attack reads the result of the attack ray and the body moves along its
 * facing. CheckRaycastX then casts both rays again, walking toward a player within distanceX and
 * attacking one within distanceY. Which of two named sprite frames is showing sets the ray
 * direction. Attack-tagged triggers drain the shared boss bar, and at zero the boss stops, plays
 * Dead and runs timed steps that end the level.
 */
using UnityEngine;
using System.Collections;

public class BossControler2 : MonoBehaviour 
{
	public LayerMask collisionMask;
	Ray2D ray;
	RaycastHit2D hitX;
	RaycastHit2D hitY;
	Animator anim;
	public int distanceX;
	public int dirRay;
	public int distanceY;
	public float speed;
	float t;
	SpriteRenderer sprite;
	public Material mat;
	public Material deauflt;
	bool attack;
	public Transform start;
	public Transform end;
	public GameObject theend;
	public GameObject UIRoot;
	public GameObject introEnd;
	public static BossControler2 instance;

	void Start () 
	{
		anim = GetComponent<Animator> ();
		sprite = GetComponent<SpriteRenderer> ();
		instance = this;
	}

	void Update () 
	{
      
	}

	void FixedUpdate()
	{
		// Attack uses hitY from the previous step's cast, since CheckRaycastX runs after it.
		Attack ();
        // A scale x of 1 moves the body left and -1 moves it right, at speed units per second.
        rigidbody2D.velocity = new Vector2(-transform.localScale.x * speed, rigidbody2D.velocity.y);
		CheckRaycastX ();

		// The ray direction comes from both the facing and the current sprite frame. The two
		// frames give opposite directions for the same scale.
		if (sprite.sprite.name == "Nghi_0")
		{
			if (transform.localScale.x == 1)
			{
				dirRay = -1;
			}
			
			if (transform.localScale.x == -1)
			{
				dirRay = 1;
			}
		}
		
		if (sprite.sprite.name == "Nghi_1")
		{	
			if (transform.localScale.x == 1)
			{
				dirRay = 1;
			}
			
			if (transform.localScale.x == -1)
			{
				dirRay = -1;
			}
		}
	}

	void HitMat()
	{
		sprite.material = deauflt;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
        // HitCheck triggers turn the boss around.
        if (coll.gameObject.tag == "HitCheck")
        {
            Flip();	
        }

        if (coll.gameObject.tag == "Player1")
        {
            PlayerControl.instancePlayer.HeathPlayer();
        }

        if (coll.gameObject.tag.Equals("Attack"))
        {
            HeathBoss();
        }
    }

    void HeathBoss()
    {
        SoundEffectsHelper.Instance.SoundMonster();
        sprite.material = mat;
        Invoke("HitMat", 0.2f);

        // This matches the other boss: starting from 1, the 15th hit takes the bar below zero.
        ProgressBarBoss.valueProcess -= 0.07f;

        if (ProgressBarBoss.valueProcess <= 0)
        {
            rigidbody2D.gravityScale = 0;
            DisableCollider();
            anim.SetTrigger("Dead");
            // DelayDead and DelayDie are both set for 3 seconds, and DelayDie1 follows at 7.
            Invoke("DelayDead", 3f);
            // An empty mask makes both rays hit nothing. CheckRaycastX then keeps speed at 0 and
            // Walk off, and Attack keeps Attack off.
            collisionMask = 0;
            speed = 0;
            Invoke("DelayDie", 3f);
            Invoke("DelayDie1", 7f);
        }
    }

	void DisableCollider()
	{
		Collider2D[] col = GetComponents<Collider2D>(); 
		foreach( Collider2D c in col)
		{
			c.enabled = false;
		}
    }

	public void Flip()
	{		
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	public void CheckRaycastX()
	{	
		// Both rays start at the start transform and point along dirRay. Only their lengths
		// differ: distanceX for walking and distanceY for attacking.
		ray = new Ray2D(start.transform.position, new Vector2(dirRay,0));
		Debug.DrawRay(ray.origin, ray.direction * distanceX);
		hitX = Physics2D.Raycast(ray.origin, ray.direction, distanceX, collisionMask);
		hitY = Physics2D.Raycast (ray.origin, ray.direction, distanceY, collisionMask);

		if (hitX)
		{
			speed = 2f;
			anim.SetBool("Walk", true);

			// The boss turns to face the player: scale x 1 when the player is to the left, -1 when
			// to the right. The velocity line then carries it toward them.
			if (PlayerControl.instancePlayer.transform.position.x < transform.position.x)
			{
				transform.localScale = new Vector2(1f, 1f);
			}
			
			if (PlayerControl.instancePlayer.transform.position.x > transform.position.x)
			{
				transform.localScale = new Vector2(-1f, 1f);
			}
		}

		else
		{
			speed = 0;
			anim.SetBool("Walk", false);
		}
	}

	public void Attack()
	{
		if (hitY)
		{
			anim.SetBool ("Attack", true);
			anim.SetBool ("Walk", false);
			// A distanceX of 0 gives the walking ray no length on the next cast, so the boss
			// stands still while attacking. It returns to 15 once the attack ray misses.
			distanceX = 0;
			speed = 0f;
		} 
		
		else if(!hitY)
		{
			anim.SetBool("Attack", false);
			distanceX = 15;
		}
	}

	public void BossWalk()
	{
		speed = 2f;
		anim.SetBool ("Walk", true);
	}
	
	public void BossIdle()
	{
		speed = 0f;
		anim.SetBool ("Walk", false);
	}

	IEnumerator MoveAI()
	{
			speed = 0f;
			anim.SetBool("Walk", false);
			yield return new WaitForSeconds(2f);
			speed = 2f;
			anim.SetBool("Walk", true);

			MoveAI();
	}

	void DelayDead()
	{
		gameObject.SetActive (false);
        GameControler.instanceControler.SetFalseButton();
	}

	void DelayDie1()
	{
		UIRoot.SetActive (false);
		TimerClock.clock.myTimer = 0;
		introEnd.SetActive (true);
		Debug.Log ("Die");
		PlayerControl.instancePlayer.gameObject.SetActive (false);
		// Moves the camera to a fixed x of 19 and keeps its y and z.
		CameraFollow.instance.gameObject.transform.position = new Vector3 (19, CameraFollow.instance.gameObject.transform.position.y, CameraFollow.instance.gameObject.transform.position.z);
	}

	void DelayDie()
	{
		theend.SetActive (true);
	}
}
