/*
 * An empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class Lifebar : MonoBehaviour 
{
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
