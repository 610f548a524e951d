/*
 * Runs the first boss's facing, hit reaction and death. Until death, Update turns it toward the
 * player. Each Bullet-tagged trigger flashes the hit material for 0.2 seconds and drains the
 * shared boss bar. At zero, two timed steps show the ending and then hide the level.
 */
using UnityEngine;

public class BossControler : MonoBehaviour 
{
	PlayerControl player;
	SpriteRenderer sprite;
	public Material mat;
	public Material deauflt;
	Animator anim;
	public GameObject theend;
    public GameObject rainbow;
    public GameObject UIRoot;
    public GameObject introEnd;

	public float HP = 2;
	bool checkScale = true;

	void Start () 
	{
		player = GameObject.Find ("Player").GetComponent<PlayerControl> ();
		sprite = GetComponent<SpriteRenderer> ();
		anim = GetComponent<Animator>();
	}

	void Update () 
	{
        if (checkScale)
        {
            FlipPlayer();
        }
	}

	public void Flip()
	{		
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;	
		transform.localScale = theScale;
	}

	void HitMat()
	{
		sprite.material = deauflt;
	}

	void FlipPlayer()
	{
		if (player.transform.position.x < transform.position.x)
		{
			// Both cases fix the scale at 0.8, mirrored by its sign. Equal x positions keep the
			// previous scale.
			transform.localScale = new Vector2(0.8f, 0.8f);
		}
		
		if (player.transform.position.x > transform.position.x)
		{
			transform.localScale = new Vector2(-0.8f, 0.8f);
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag.Equals("Bullet"))
		{
            SoundEffectsHelper.Instance.SoundMonster();
			sprite.material = mat;
			Invoke("HitMat",0.2f);
			HP--;
			// GameControler resets the bar to 1 at level start. At 0.07 per hit, 14 hits leave
			// 0.02, so the 15th hit ends the fight.
			ProgressBarBoss.valueProcess -=0.07f;

			if(ProgressBarBoss.valueProcess <= 0)
			{
                PlayerPrefs.SetInt("LastWorld1", Application.loadedLevel);
				anim.SetTrigger("Die");
				rigidbody2D.isKinematic = true;
                // theend appears after 2 seconds. At 7 seconds DelayDie1 hides the boss, player
                // and UI and shows introEnd.
                Invoke("DelayDie", 2f);
                Invoke("DelayDie1", 7f);
				// Turning off every collider keeps later bullets from running this block again.
				DisableCollider();
				checkScale = false;	
            }
		}
	}

    void DelayDie()
    {
        theend.SetActive(true);
        GameControler.instanceControler.SetFalseButton();
    }

	void DelayDie1()
	{
		gameObject.SetActive(false);
		player.gameObject.SetActive(false);
        UIRoot.SetActive(false);
        TimerClock.clock.myTimer = 0;
        introEnd.SetActive(true);
        GameControler.offButton = false;
    }

	void DisableCollider()
	{
		Collider2D[] col = GetComponents<Collider2D>(); 

		foreach( Collider2D c in col)
		{
			c.enabled = false;
		}
    }

}
