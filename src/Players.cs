/*
 * Moves a character right by itself on every physics step and checks ground with a line cast to
 * groundCheck. That result becomes a Run or Jump state, which drives the Jumping animator flag.
 * Space adds jump force only while grounded and in the Run state, and LateUpdate refills jumpcount
 * to 1 whenever grounded. Falling below y = -5 or entering a Water trigger fails the level, and a
 * Flag trigger completes it.
 */
using UnityEngine;

public class Players : MonoBehaviour {
    public float movementSpeed;
    /// <summary>
    /// Static, so all Players instances share one value.
    /// </summary>
    public static bool isGrounded=false;
    public float jumpPower=300;
    public float jumpPower1;

    public Transform groundCheck;

    public Animator playerAnimator;

    public Rigidbody2D playerBody2D;

    public  int jumpcount;

    private bool dblJump = true;

    private int maxjumpcount = 1;

    public int score;

    GameControler gameControler;

    enum CharacterStates { Run, Jump };

    private CharacterStates currentCharacterState;

    // Use this for initialization
    void Awake () {
        playerAnimator = GetComponent<Animator>();
        playerBody2D = GetComponent<Rigidbody2D>();
        gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();

    }

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            print("jump button");
            UpdateJumpHandler();
        }
        // Checked every frame, so LevelFailed repeats for as long as the character stays below -5.
        if (transform.position.y< -5)
        {
            gameControler.LevelFailed();
        }
        
	}
    
    void LateUpdate()
    {
        if (isGrounded)
            jumpcount = maxjumpcount;

    }
    
    void FixedUpdate()
    {
        // The ground check runs before the state update, so the animator uses this step's ground
        // result.
        UpdateMovementHandler();
        UpdateLandHandler();
        UpdateEnumStatesHandler();
        UpdateAnimationHandler();
    }

    void UpdateEnumStatesHandler()
    {
        if (isGrounded == true)
        {
            currentCharacterState = CharacterStates.Run;
        }
        else if (isGrounded == false)
        {
            currentCharacterState = CharacterStates.Jump;
        }
    }

    void UpdateAnimationHandler()
    {
        if (currentCharacterState == CharacterStates.Run)
        {
            playerAnimator.SetBool("Jumping", false);
        }
        else if (currentCharacterState == CharacterStates.Jump)
        {
            playerAnimator.SetBool("Jumping", true);
        }
    }

    void UpdateLandHandler()
    {
        // Casts from the object's origin to groundCheck against the Ground layer only. A hit
        // converts to true.
        isGrounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
    }

    void UpdateMovementHandler()
    {
        transform.position += transform.right * movementSpeed * Time.deltaTime;
    }

    void DelaySoundJump()
    {
        SoundEffectsHelper.Instance.SoundJump();
    }
    public void UpdateJumpHandler()
    {

        // The Jump trigger fires on every press, even when no force is added.
        playerAnimator.SetTrigger("Jump");


        if (isGrounded)
        {

           JumpNormal();
            
        }else if (jumpcount > 0 && isGrounded == false)
        {
        }
    }

    void JumpNormal()
    {

        // The state from the last FixedUpdate must also be Run. A press after landing but before
        // the next physics step therefore adds no force.
        if (currentCharacterState == CharacterStates.Run)
        {
            jumpcount--;
            playerBody2D.AddForce(transform.up * jumpPower);
        }
    }

    void JumpAir()
    {
        jumpcount--;
        playerBody2D.AddForce(transform.up * jumpPower1*0.4f);
    }





    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Obs")
        {
            Debug.Log("Dead");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Water")
        {
            SoundEffectsHelper.Instance.SoundWater();
            Debug.Log("Dead");

            gameControler.LevelFailed();
            SpecialEffect.Instance.WaterEffect(transform.position);

        }
        if (other.gameObject.tag == "Flag")
        {

            gameControler.LevelCompleted();

        }

    }

}
