// Stand-in for the ad script (AdMob interstitials, not rebuilt): it says what it loads and shows.
using UnityEngine;

public class GoogleMobileAdsDemoScriptCustom : MonoBehaviour
{
	public static GoogleMobileAdsDemoScriptCustom InstanceAdmob;
	bool loaded;

	void Awake()
	{
		InstanceAdmob = this;
	}

	public void RequestInterstitial()
	{
		loaded = true;
		Debug.Log("Interstitial loaded");
	}

	public void ShowInterstitial()
	{
		if (loaded)
			Debug.Log("Interstitial shown");
	}
}
