using UnityEngine;

public class ControlTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void On_TouchStart(Gesture gesture) {
		// Only one-finger touches get past this check; multi-touch is ignored.
		if(gesture.touchCount == 1) {


		}
	}
	


}
