/*
 * Copies the shared player health value into the slider each frame, so other scripts move the bar
 * by writing valueProcess.
 */
using UnityEngine;

public class HandleProgressBarPlayer : MonoBehaviour 
{
	public static UISlider slider;
	public static float valueProcess = 1;

	void Start () 
	{
		slider = GetComponent<UISlider>();
	}

	void Update () 
	{
		slider.value = valueProcess;
	}
}
