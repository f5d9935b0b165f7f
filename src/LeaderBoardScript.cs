using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

/// <summary>
/// Posts the saved high score and opens the leaderboard only if that post succeeds.
/// </summary>
public class LeaderBoardScript : MonoBehaviour {
	string Leaderboard = "YOUR_LEADERBOARD_ID";
	int highscore;
	void Start(){
		PlayGamesPlatform.Activate();
		// High score is read once at Start, so a score beaten in this scene is not sent until
		// reload.
		highscore = PlayerPrefs.GetInt("highscore", 0);
	}
	
	void OnClick(){

		//couldn't use simple Login fn as it needs to be called inside to pass highscore 
		Social.localUser.Authenticate((bool success) => {
			

				Social.ReportScore(highscore,Leaderboard, (bool success1) => {
					if (success1){
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(Leaderboard);
					} else {
					Debug.Log("Score not reported due to no connection");
				}
			});
		});
		}
}
