/*
 * Shows the total score saved across all levels on the level select screen, and returns to the
 * season scene.
 */
using UnityEngine;

public class GameControlerLevel : MonoBehaviour
{
	public static bool update = false;
	private UILabel scoresLevel;
	private float saveScoresLevel;

	void Start ()
	{
		scoresLevel = GameObject.FindGameObjectWithTag ("ScoresLevel").GetComponent<UILabel>();
        // Read once at start, so the label does not change while this scene is open.
        saveScoresLevel = PlayerPrefs.GetFloat("ScoreTotalLevel");
	}
	

	void Update ()
	{
		scoresLevel.text = "" + saveScoresLevel;

	}

	public void ClickBackSeason()
	{
		Application.LoadLevel ("Seasson");
		update=true;
	}
}
