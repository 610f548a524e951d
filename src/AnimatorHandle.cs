/*
 * Enables this object's Animator only while the player is within distance, rechecking every
 * physics step and disabling it otherwise.
 */
using UnityEngine;

public class AnimatorHandle : MonoBehaviour {
	private Animator anim;
	public float distance;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void FixedUpdate () {
		HandleAnimator();
	}

	void HandleAnimator () {
		// The comparison is strict, so at exactly distance the Animator is switched off.
		if (Vector3.Distance(PlayerControl.instancePlayer.transform.position, transform.position) < distance){
			anim.enabled = true;
		}else{
			anim.enabled = false;
		}
	}
}
