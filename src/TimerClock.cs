/*
 * Counts myTimer down on a UILabel found by name and exposes the instance through the static clock
 * field.
 */
using UnityEngine;

public class TimerClock : MonoBehaviour
{
	private UILabel timerClock;
	public static TimerClock clock;
	public float myTimer =4.0f;
	public GameObject alpha;

	// Use this for initialization
	void Start ()
	{
		timerClock = GameObject.Find ("TimerClock").GetComponent<UILabel> ();
		clock = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (myTimer > 0 ) {
			if(GameControler.checkClock == false){
		
				// Time runs only while alpha is inactive or its TweenAlpha value is exactly zero.
				if(alpha.GetComponent<TweenAlpha>().value ==0 || alpha.activeSelf ==false ){
					myTimer -= Time.deltaTime;
					// Shows whole seconds rounded down, so 3.7 displays "3".
					int seconds = Mathf.FloorToInt (myTimer);
					string niceTime = string.Format ("{0}", seconds);
					timerClock.text = niceTime;
				}
			}
		}

		if(myTimer<1){
			timerClock.text = "0";
		}

		// With the default of 4 the label is red from the first frame.
		if (myTimer < 10) {
			timerClock.color = Color.red;
		}

		// Clamping to zero makes both checks fail afterwards, so LevelFailed is called once.
		if(myTimer<0){
			GameControler.instanceControler.LevelFailed();
			myTimer = 0;
		}
	}
}
