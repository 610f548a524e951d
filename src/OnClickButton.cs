/*
 * While a button is held it copies its pressed state into the player's move flags, for the buttons
 * named Right or Left, and clears the flag on release.
 */
using UnityEngine;

public class OnClickButton : MonoBehaviour {

	public string nameButton;
	private PlayerControllerStates _PlayerState;
	private PlayerControl _Player;
	void Start () {
		_PlayerState = GameObject.Find ("Player").GetComponent<PlayerControllerStates> ();
		_Player = GameObject.Find ("Player").GetComponent<PlayerControl> ();
	}
	

	void Update () {
	
	}
	void OnPress(bool Press){
		if (nameButton == "Right") {
			_PlayerState.isMoveRight = Press;
		}
		if (nameButton == "Left") {
			_PlayerState.isMoveLeft = Press;
		}
	}
		public void OnClickRight(){
		
		}



}
