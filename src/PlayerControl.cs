/*
 * Drives the player character. Each frame it merges the Horizontal axis with the shared on-screen
 * move flags into one movement value, fires on space, and starts the death sequence once the
 * shared health bar value reaches zero. FixedUpdate refreshes the static grounded flag with a
 * circle overlap at groundCheck, and JumpPlayer and JumpHandlerUI read that flag. Trigger and
 * collision callbacks match on tags to drain or restore the bar and change lives, score and timer.
 * They also save checkpoints to PlayerPrefs and finish or fail the level through GameControler,
 * often after a delay set with Invoke by method name.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
    public float speed;                 // The fastest the player can travel in the x axis.
    public float jumpPower;					// Amount of force added when the player jumps.	
	/// <summary>
	/// Static, so every PlayerControl shares one value, and whichever FixedUpdate ran last decides
	/// it.
	/// </summary>
	public static  bool grounded;			// Whether or not the player is grounded.
    public Transform groundCheck;
    public static PlayerControl instancePlayer;
    public bool clampCamera;
    // A position marking where to check if the player is grounded
    bool jumped = false;
	bool doubleJump=false;
	bool dead=false;
	bool enableSheild=false;
	bool save = false;
	/// <summary>
	/// Static and starting at 3. Heart pickups raise it and clamp it back to 3, while entering Fire
	/// lowers it with no floor in this class.
	/// </summary>
	public static int life=3;
	bool checkSound=false;
    GameControler gameControler;

    /// <summary>
    /// Static count of collected RuongVang pickups. Door and Door1 triggers need at least 3 for the
    /// winning branch.
    /// </summary>
    public static int ruongVang;
	public bool typePlayer=true;
	public GameObject caslte;
	public GameObject firework;

    private void Start () {
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        gameControler = GameObject.Find ("GameControler").GetComponent<GameControler>();
		
		// The static handle points at whichever PlayerControl ran Start last.
		instancePlayer = this;

        
        camera = GameObject.Find("Main Camera").GetComponent<CameraFollow>();
		// This affects contacts between physics layers 8 and 12 across the whole scene, not just
		// this object.
		Physics2D.IgnoreLayerCollision(8,12);
		// Starting the timer at the full rate means the first shot is not held back.
		shootCurrent = shootRate;
	}

	/// <summary>
	/// Seconds since the last shot. ShotBullet spawns a projectile only once this reaches
	/// shootRate.
	/// </summary>
	float shootCurrent =0.2f;
	public Rigidbody2D rocket;
	public GameObject bullet;
	public float shootRate=0.2f;
	public float speedB=20f;
	int saveLevel=0;
    [HideInInspector]
	public Animator anim;

    // State
    public bool facingRight = true;

    private string axisName = "Horizontal";
	public Material mat;
	public Material deauflt;
	SpriteRenderer sprite;
	public LayerMask layerMask;
	float groundedRadius = 0.2f; 

	void Update () {
		           

        if (Input.GetKeyDown("space"))
            ShotBullet();
       

		// The keyboard axis comes first, and a held move flag overrides it with full speed. Left
		// is checked last, so it wins when both flags are set.
		float moveInput = Input.GetAxis ("Horizontal");
		if (PlayerControllerStates.Instance.isMoveRight)
			moveInput = 1f;
		if (PlayerControllerStates.Instance.isMoveLeft)
			moveInput = -1f;
		UpdateMovementHandlerUI(moveInput);

		// Runs once, the first frame the bar is at or below zero.
		if (HandleProgressBarPlayer.valueProcess <= 0 && !dead) {
			dead = true;
			anim.SetTrigger("Die");		
			// Level failure is deferred 2 seconds through DelayLevelFail, and zeroing speed makes
			// UpdateMovementHandlerUI move the player by nothing from now on.
			Invoke ("DelayLevelFail",2f);
			speed = 0f;
            gameControler.SetFalseButton();
        }
		shootCurrent += Time.deltaTime;

	}
    UILabel labelCastle;
    void DelayLevelFail(){

        gameControler.LevelFailed();

    }


	void FixedUpdate () {

        // The circle of radius groundedRadius (0.2) around groundCheck counts only colliders on
        // layerMask.
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundedRadius, layerMask);
        


        anim.SetBool("Ground", grounded);

		
		
	}
	public void PlayerAnimDead(){

		anim.SetTrigger("Dead");

	}

	public void ShotBullet(){
		anim.SetTrigger ("Attack");
		SoundEffectsHelper.Instance.SoundPlayerAttack ();
		// The Attack animation and sound play on every call, but a projectile spawns only when the
		// cooldown has elapsed and typePlayer is false. For example, with shootRate 0.2, a press
		// 0.1 s after a shot animates without spawning.
		if (shootCurrent >= shootRate) {
			shootCurrent = 0;
			if(!typePlayer){
				if (facingRight) {
					// Facing left rotates the spawn 180 degrees and mirrors the horizontal speed.
					// Both directions keep an upward speed of 5.
					Rigidbody2D rc = Instantiate (rocket, bullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;			
					rc.velocity = (new Vector2 (speedB, 5f));
				} else {
					Rigidbody2D rc = Instantiate (rocket, bullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 180))) as Rigidbody2D;			
					rc.velocity = (new Vector2 (-speedB, 5f));
				}
			}

		} 
	}

	public void SetPosInit(){
		// The keys are suffixed with saveLevel, which is 0 here, so they read InitX0 and InitY0. A
		// key that was never saved reads as 0, so without a checkpoint the player goes to the
		// origin.
		transform.position = new Vector2(PlayerPrefs.GetFloat("InitX"+saveLevel),PlayerPrefs.GetFloat("InitY"+saveLevel));
	}
	//Can song voi quai khi roi tren dau cua no
	public void FallMonster(){

		// Colliders become triggers 0.1 s later and gravity drops to 2 at once. UnFallMonster
		// reverts the colliders immediately and sets gravity to 5.
		Invoke ("DelayIsTrigger",0.1f);
		GetComponent<Rigidbody2D>().gravityScale=2;
	}
	//huyen song voi quai khi roi tren dau cua no
	public void UnFallMonster(){
		DelayIsTriggerFalse ();
		GetComponent<Rigidbody2D>().gravityScale=5;
	}
	//Thoi gian song voi quai
	void DelayIsTrigger(){
		
		// Every Collider2D on this object is switched, so while they are triggers the tag branches
		// in OnCollisionEnter2D stop firing and the OnTriggerEnter2D branches apply instead.
		Collider2D[] colliders = GetComponents<Collider2D>();
		foreach (Collider2D c in colliders) {
			
			c.isTrigger=true;
		}
	}
	//Thoi gian huyen song voi quai
	void DelayIsTriggerFalse(){
		
		Collider2D[] colliders = GetComponents<Collider2D>();
		foreach (Collider2D c in colliders) {
			
			c.isTrigger=false;
		}
	}


    // control handler
    public bool runState = false;
    public bool attackState;

    /// <summary>
    /// direct runs from -1 to 1. For example, 0.5 with speed 4 moves 2 units per second along the
    /// object's right axis. runState is set even when direct is zero.
    /// </summary>
    public void UpdateMovementHandlerUI(float direct)
    {
        anim.SetFloat("Speed", Mathf.Abs(direct));
        transform.position += transform.right * direct * speed * Time.deltaTime;
        runState = true;
        // The player flips only when the input's sign disagrees with its facing, so zero input
        // keeps the current facing.
        if (direct > 0 && !facingRight)
        {
            Flip();
        }
        else if (direct < 0 && facingRight)
        {
            Flip();
        }
    }

    MoveUI move;
    ShotUI shot;
    CameraFollow camera;
    private void Flip()
    {

        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        // Negating the x scale mirrors the sprite and anything parented under it.
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    public void JumpHandlerUI()
    {


        if (grounded) {

            GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpPower);
            // Clearing grounded at once stops a second call before the next FixedUpdate from
            // adding force again. FixedUpdate sets it back if the ground check still overlaps.
            grounded = false; 
        
        }
           
    }

	public void setTriggerThrow(){

	}


	public void JumpPlayer(){
		SoundEffectsHelper.Instance.SoundJump ();
	// A ground jump arms doubleJump, and one more jump is then allowed in the air, which disarms
	// it. Zeroing vertical velocity first gives each jump the same push regardless of the current
	// fall speed. The jump sound plays even when neither branch runs.
	if (grounded) {
            anim.SetBool("Ground", false);
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0,jumpPower));
			doubleJump=true;
			
		}else if(doubleJump){
            anim.SetBool("Ground", false);
            SpecialEffect.Instance.DoubleEffect (transform.position);
			doubleJump=false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpPower));
        }
	}
	void HitMat(){
		sprite.material = deauflt;
	}
	public void HeathPlayer(){
		// Flashes the hit material for 0.2 s and takes 0.1 off the bar. Reaching zero is handled
		// by the check in Update.
		sprite.material = mat;
		Invoke ("HitMat", .2f);
		HandleProgressBarPlayer.valueProcess -= 0.1f;
		SoundEffectsHelper.Instance.SoundHurt ();
	}
	public void EnergyPlayer(){
		SoundEffectsHelper.Instance.SoundEarFur ();
		// Only a bar below 1 gains, and it gains the full 0.5, so 0.8 becomes 1.3 while 1.0 gains
		// nothing.
		if (HandleProgressBarPlayer.valueProcess < 1.0f) {

			HandleProgressBarPlayer.valueProcess += 0.5f;
			
		}
	}

	/// <summary>
	/// Runs every physics step during overlap. Fire and Boss drain 0.0005 per step; the life that
	/// Fire takes goes once, on entering.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll ){
		if (coll.gameObject.tag == "Fire") {
            sprite.material = mat;
			// The flash reverts after only 0.005 s, but each physics step of overlap sets it
			// again.
			Invoke ("HitMat", .005f);
			HandleProgressBarPlayer.valueProcess -= 0.0005f;
		}
		if (coll.gameObject.tag == "Boss") {
            sprite.material = mat;
			Invoke ("HitMat", .2f);
			HandleProgressBarPlayer.valueProcess -= 0.0005f;
		}
	}
	void OnCollisionEnter2D(Collision2D coll){
        if (coll.gameObject.tag == "ThungLan") {
            HeathPlayer ();		
		}
		if (coll.gameObject.tag == "Fire") {				
		
		}
		// GameControler is told at once, and DelayMove is scheduled by name 0.3 s later.
		if (coll.gameObject.tag == "Flag") {
			
			gameControler.LevelCompleted();
			Invoke ("DelayMove", .3f);
			
		}
		// Adds one life and 50 score, then clamps life to 3, so at full life only the score grows.
		if (coll.gameObject.tag == "Heart") {
			Debug.Log("Heart");
			life++;
			GameControler.instanceControler.scoresTotal+=50;
			if(life>3)
				life=3;
			SoundEffectsHelper.Instance.SoundEarFur ();
			Destroy (coll.gameObject);
		}
		// Adds 60 to the shared clock's timer and 50 to the score, then removes the pickup.
		if (coll.gameObject.tag == "SandTimer") {
			Debug.Log("Heart");
			SoundEffectsHelper.Instance.SoundEarFur ();
			GameControler.instanceControler.scoresTotal+=50;
			TimerClock.clock.myTimer += 60;
			Destroy (coll.gameObject);
		}
		if (coll.gameObject.tag == "Dead") {
			Debug.Log("Heart");
			gameControler.LevelFailed();
			// Deactivating the player stops its Update, and disabling CameraFollow stops the
			// camera tracking it.
			gameObject.SetActive(false);
			camera.enabled=false;
		}
		if (coll.gameObject.tag == "CheckInit") {
			Debug.Log("CheckInit");
			// The checkpoint object's position is what SetPosInit later reads, and each newer
			// checkpoint overwrites the previous one.
			PlayerPrefs.SetFloat("InitX"+saveLevel,coll.transform.position.x);
			PlayerPrefs.SetFloat("InitY"+saveLevel,coll.transform.position.y);
		}
        
    }

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "bulletBoss") {
			HandleProgressBarPlayer.valueProcess -= 0.1f;
			Destroy (other.gameObject);
			sprite.material = mat;
			Invoke ("HitMat", .2f);
		}
		if (other.gameObject.tag == "Fire") { 	
            			
			sprite.material = mat;
			Invoke ("HitMat", .2f);
			// Entering Fire costs one life and 0.1 of the bar, and OnTriggerStay2D keeps draining
			// while the overlap lasts.
			life--;
			HandleProgressBarPlayer.valueProcess -= 0.1f;
		}
		if (other.gameObject.tag == "Boss") {
			HeathPlayer();
		}
		if (other.gameObject.tag == "Hammer") {
			HeathPlayer();
		}


		if (other.gameObject.tag == "RuongVang") {
			ruongVang++;
			SoundEffectsHelper.Instance.SoundEarFur ();
			SpecialEffect.Instance.LabelEffect150(new Vector3(transform.position.x+0.3f,transform.position.y+1.8f,transform.position.z));
			GameControler.instanceControler.scoresTotal+=150;
			SpecialEffect.Instance.RuongEffect(other.transform.position);
			Destroy(other.gameObject);
		}
        
		if (other.gameObject.tag == "Door") {
			// With fewer than 3 chests, the castle label's alpha is set to 1 now, the label is
			// shown at 2 s and hidden at 7 s. With 3 or more, fireworks appear, the firework sound
			// plays at 0, 1 and 2 s, and the level completes at 2 s.
			if (ruongVang < 3) {
				Invoke("DelayLabel",2f);
				caslte.GetComponent<TweenAlpha>().value=1;
				Invoke("DelayLabelOff",7f);
            }else
            {
                firework.SetActive(true);
                SoundEffectsHelper.Instance.SoundFileWork();
                Invoke("DelaySound", 1f);
                Invoke("DelaySound", 2f);
                Invoke("DelayWin", 2f);
            }
		}
        if (other.gameObject.tag == "Door1")
        {
            // Same chest rule as Door, but the door is closed when short of chests and opened when
            // there are enough, with no fireworks.
            if (ruongVang < 3)
            {
                Invoke("DelayLabel", 2f);
                caslte.GetComponent<TweenAlpha>().value = 1;
                Invoke("DelayLabelOff", 7f);
                DoorHandle.instance.Close();
            }
            else
            {
                DoorHandle.instance.Opening();
             
                Invoke("DelayWin", 2f);
            }
        }



    }
    void DelaySound()
    {
        SoundEffectsHelper.Instance.SoundFileWork();
    }
	void DelayLabel(){
		caslte.SetActive (true);
	}
	void DelayLabelOff(){
		caslte.SetActive (false);
	}
	void DelayWin(){
		gameControler.LevelCompleted();
	}
}
