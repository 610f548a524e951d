/*
 * Draws three full-width IMGUI buttons that forward text, picture and mail sharing to the
 * EventHandler singleton.
 */
using System;
using UnityEngine;

public class ShareExample : MonoBehaviour {


	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnGUI() {
		// Sizes scale with the screen; at 1000 px height the 100 px tall buttons start at y 50,
		// 175 and 300, leaving 25 px gaps.
		GUI.skin.button.fontSize = (int)(0.05f * Screen.height);

		Rect shareTextRect = new Rect(0.1f * Screen.width, 0.05f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);

		if (GUI.Button(shareTextRect, "Share Text")) {
			EventHandler.Instance.ShareText();
		}
		
		Rect sharePictureRect = new Rect(0.1f * Screen.width, 0.175f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);

		if (GUI.Button(sharePictureRect, "Share Picture")) {
			EventHandler.Instance.SharePicture();
		}

		Rect shareMailRect = new Rect(0.1f * Screen.width, 0.3f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);

		if (GUI.Button(shareMailRect, "Share Mail")) {
			EventHandler.Instance.ShareMail();
		}
		
	}
}
