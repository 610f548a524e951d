/*
 * Chases the player with a physics force and shoots at them. Each frame Update reads the player's
 * position, pushes the body toward it, then lets ShotBullet count time and fire along the same
 * direction vector.
 */
using UnityEngine;

public class AIBoss : MonoBehaviour 
{
	Vector2 playerPosition;
	Vector2 dirPlayer;
	float xBoss;
	float yBoss;
	public float speed;
	public LayerMask layerMask;
	Animator anim;
    public GameObject posShoot;
    public Rigidbody2D bullet;
    public float rateShoot;
    float currentShoot;
    public GameObject players;
    public static AIBoss instance;

	void Start () 
	{
		anim = GetComponent<Animator> ();
        instance = this;
	}

	void Update () 
	{
        // This is scheduled again on every frame. From five seconds after the first frame,
        // DelayBoss keeps running and holds speed at 2 with Fly on.
        Invoke("DelayBoss",5f);

        // While the players object is inactive, playerPosition keeps its last value.
        if (players.activeSelf)
        {
           playerPosition = GameObject.Find("Player").transform.position;
        }

		xBoss = playerPosition.x - transform.position.x;
		yBoss = playerPosition.y - transform.position.y;

		dirPlayer = new Vector2 (xBoss, yBoss);

		// The force grows with distance because dirPlayer is not normalized. With the player 4
		// units to the right and speed 2, the force is (8, 0).
		rigidbody2D.AddForce (dirPlayer * speed);

        ShotBullet();
	}

    void DelayBoss()
    {
        speed = 2f;
        anim.SetBool("Fly", true);
    }

    public void ShotBullet()
    {
        currentShoot += Time.deltaTime;

        // currentShoot resets only after a shot. While the player is above the boss the count
        // keeps rising, so a shot fires on the first frame the player is below it.
        if (currentShoot >= rateShoot)
        {
            if (!rigidbody2D.isKinematic)
            {
                if (playerPosition.y < transform.position.y)
                {
                    Rigidbody2D fire = Instantiate(bullet, posShoot.transform.position, Quaternion.identity) as Rigidbody2D;
                    anim.SetTrigger("Attack");
                    fire.velocity = dirPlayer.normalized * 15f;
                    currentShoot = 0;
                    SoundEffectsHelper.Instance.SoundWitch();
                }
            }
        }
    }
}
