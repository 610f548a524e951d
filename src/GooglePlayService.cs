using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GooglePlayService : MonoBehaviour
{
	//LeaderBoard
	public string leaderBoard ="YOUR_LEADERBOARD_ID"; 

	//ACHIEVEMENT
	public string cap1 = "YOUR_ACHIEVEMENT_ID_1";
	public string cap2 = "YOUR_ACHIEVEMENT_ID_2";
	public string cap3 = "YOUR_ACHIEVEMENT_ID_3";
	public string cap4 = "YOUR_ACHIEVEMENT_ID_4";
	public string cap5 = "YOUR_ACHIEVEMENT_ID_5";


	//thực hiện login tài khoản google game
	void Start () {

		// Google Play Games hỗ trợ cho native code portion của kho đồ chơi của trò chơi
		PlayGamesPlatform.Activate ();

		// Kiểm tra là đã được login hay chưa và thực hiện tiến trình thực hiện login vs tài khoản google
		loginGoogle ();
	
	}

	public void loginGoogle(){
	
		Social.localUser.Authenticate ((bool success) => {
			if (success) { // Kiểm tra quá trình login có thành công hay không;
			}
			else{
				
			}
		} );
	
	}

	public void addScoreLeaderBoard(long score){
		Social.ReportScore(score,leaderBoard,(bool success) => {
			if(success){
				
			}else{
				
			}
		});
	}

	public void unlockAchievements(string cap){
		// 100.0f reports the achievement as fully unlocked.
		Social.ReportProgress (cap, 100.0f, (bool success) => {
			if(success){
				
			}else{
				
			}
		});
	}

	public void showLeaderBoardUI(){
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderBoard);
	}

	public void ShowAchievementsUI(){
		Social.ShowAchievementsUI();
	}

}
