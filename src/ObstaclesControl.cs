/*
 * Fails the level on every physics step in which a collider tagged Player lies inside the
 * rectangle spanned by the child markers frontCheck1 and frontCheck2.
 */
using UnityEngine;

public class ObstaclesControl : MonoBehaviour {

	private Transform frontCheck1;
	private Transform frontCheck2;
	private GameControler gameControler;


	float  posPlayerDead;
	void Awake(){
		frontCheck1 = transform.Find ("frontCheck1").transform;
		frontCheck2 = transform.Find ("frontCheck2").transform;
		gameControler = GameObject.Find ("GameControler").GetComponent<GameControler> ();

	}
	void Start () {
	
	}
	

	void Update () {
		

	}
	void FixedUpdate(){
		// The mask keeps only the Player layer and the tag test narrows it further, so LevelFailed
		// runs once per matching collider on every step the overlap lasts.
		Collider2D[] colliders = Physics2D.OverlapAreaAll (frontCheck1.position , frontCheck2.position, 1 << LayerMask.NameToLayer ("Player"));
		foreach (Collider2D c in colliders  ) {
			if(c.tag =="Player"){
				Debug.Log("Dead");
				gameControler.LevelFailed();
			}
		}
	}//end fixed Update
}
