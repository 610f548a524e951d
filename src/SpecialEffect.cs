/*
 * Spawns short-lived effects. Each public method clones its prefab field at the given position
 * with no rotation, and the clone is destroyed one second later. Callers reach it through the
 * static Instance set in Awake.
 */
using UnityEngine;

public class SpecialEffect : MonoBehaviour 
{
	public static SpecialEffect Instance;

	public GameObject doubleEffect;
	public GameObject labelEffect150;
	public GameObject ruongEffect;
	public GameObject waterEffect;

	void Awake () 
	{
		Instance = this;
	}

	public void DoubleEffect (Vector3 position)
	{
		MakeEffect (doubleEffect, position);
	}

	public void LabelEffect150 (Vector3 position)
	{
		MakeEffect (labelEffect150, position);
	}

	public void RuongEffect (Vector3 position)
	{
		MakeEffect (ruongEffect, position);
	}

	public void WaterEffect (Vector3 position)
	{
		MakeEffect (waterEffect, position);
	}

	void MakeEffect (GameObject prefab, Vector3 position)
	{
		GameObject effect = Instantiate (prefab, position, Quaternion.identity) as GameObject;
		Destroy (effect, 1f);
	}
}
