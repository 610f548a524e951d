/*
 * Each frame it reads the saved total score from PlayerPrefs, submits it to the Google Play
 * leaderboard and unlocks achievements for the score bands passed. Start finds the service object
 * and publishes leaderboardInstance.
 */
using UnityEngine;

public class ScoresLeaderboard : MonoBehaviour {


    GooglePlayService GooglePlay;
    float tempScores=0;
	void Start () {
        GooglePlay = GameObject.Find("GooglePlayServices").GetComponent<GooglePlayService>();
        leaderboardInstance = this;
    }
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so the same score is resubmitted and the same achievements requested
        // again and again.
        ShowBestScores(); 
	}
    public static ScoresLeaderboard leaderboardInstance;
    public void ButtonShowLeadboard()
    {
        GooglePlay.showLeaderBoardUI();
    }
    public void ShowBestScores()
    {
        tempScores = PlayerPrefs.GetFloat("ScoreTotalLevel");
        // The cast truncates toward zero, so 1234.9 is submitted as 1234. A missing key reads as
        // 0.
        GooglePlay.addScoreLeaderBoard((long)tempScores);
        Unlock_Achievements();
    }
    private void Unlock_Achievements()
    {
        float tempAchivement = PlayerPrefs.GetFloat("ScoreTotalLevel");
        // Every threshold passed is unlocked, e.g. 12000 unlocks cap1 to cap3. 1000 or less
        // unlocks nothing.
        if (tempAchivement > 1000)
        {
            GooglePlay.unlockAchievements(GooglePlay.cap1);
        }
        if (tempAchivement > 5000)
        {
            GooglePlay.unlockAchievements(GooglePlay.cap2);
        }
        if (tempAchivement > 10000)
        {
            GooglePlay.unlockAchievements(GooglePlay.cap3);
        }
        if (tempAchivement > 15000)
        {
            GooglePlay.unlockAchievements(GooglePlay.cap4);
        }
        if (tempAchivement > 20000)
        {
            GooglePlay.unlockAchievements(GooglePlay.cap5);
        }
    }
}
