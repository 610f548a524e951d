/*
 * In LateUpdate, sets the camera's x to the player's, keeping its own y and z, and skips this
 * while the player object is inactive.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	public static CameraFollow instance;
	public Transform player;

	void Awake () 
	{
		instance = this;
	}

	void LateUpdate () 
	{
		if (player.gameObject.activeSelf)
		{
			transform.position = new Vector3 (player.position.x, transform.position.y, transform.position.z);
		}
	}
}
