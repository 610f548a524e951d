/*
 * Each frame, copies the shared static valueProcess, which starts at 1, into this object's
 * UISlider.
 */
using UnityEngine;

public class ProgressBarBoss : MonoBehaviour 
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
