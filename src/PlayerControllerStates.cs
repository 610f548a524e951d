/*
 * Holds the player's movement flags, reachable through a static Instance set in Awake so other
 * scripts can use it from Start onward. On-screen buttons write isMoveLeft and isMoveRight, and
 * PlayerControl reads them each frame.
 */
using UnityEngine;

public class PlayerControllerStates : MonoBehaviour {
    public bool isMoveLeft = false;
    public bool isMoveRight = false;
    public bool isJump = false;
    public bool dbJump = false;
    public bool isIdle = true;

    public bool isCollisionLeft = false;
    public bool isCollisionRight = false;
    public static PlayerControllerStates Instance;

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
        ResetMove();
    }
	
	// Update is called once per frame
	void Update () {
        

    }

    void MoveKey() {
        // Each call sets every flag to whether its arrow key is held, so a flag set by a button is
        // cleared whenever its key is up.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            isMoveRight = true;
        }
        else
            isMoveRight = false;

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            isMoveLeft = true;
        }
        else
            isMoveLeft = false;

        if (Input.GetKey(KeyCode.UpArrow))
        {

            isJump = true;
        }
        else
            isJump = false;
    }

    void MoveButton() {
      
    }
   public void ResetMove()
    {
        // Clears all four action flags and marks the player idle. Start calls this, so values set
        // in the Inspector are discarded.
        isMoveLeft = isMoveRight = isJump = dbJump = false;
        isIdle = true;
    }

}
