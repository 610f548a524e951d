/*
 * An empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class ScoresManagers : MonoBehaviour 
{
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
