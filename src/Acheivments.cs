/*
 * Unlocks score-based achievements and opens the achievements screen through the Google Play Games
 * social platform. Start activates the platform and signs the local user in. From the sign-in
 * callback it reads the saved high score and reports full progress for each threshold reached.
 * OnClick signs in again and shows the achievements list only on success.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class Acheivments : MonoBehaviour {

	string ach1 = "YOUR_ACHIEVEMENT_ID_1";
	 
	string ach2 = "YOUR_ACHIEVEMENT_ID_2";
	 
	string ach3 = "YOUR_ACHIEVEMENT_ID_3";
	 
	string ach4 = "YOUR_ACHIEVEMENT_ID_4";
	 
	string ach5 = "YOUR_ACHIEVEMENT_ID_5";
	 
	string ach6 = "YOUR_ACHIEVEMENT_ID_6";
	 
	string ach7 = "YOUR_ACHIEVEMENT_ID_7";
	 
	string ach8 = "YOUR_ACHIEVEMENT_ID_8";
	 
	string ach9 = "YOUR_ACHIEVEMENT_ID_9";
	 
	string ach10 = "YOUR_ACHIEVEMENT_ID_10";

	int highscore;

		// Use this for initialization
		void Start () {

	// Activation has to come before the Social calls below so that they go to Play Games.
	PlayGamesPlatform.Activate ();		
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				//Who cares
			} else {
				Debug.Log("Logg In Failure");
			}

		// Reports are sent from the sign-in's answer, since Authenticate is asynchronous.
		highscore = PlayerPrefs.GetInt ("highscore", 0);
		
		// Each threshold is a separate check, so lower achievements are reported again too: a high
		// score of 160 reports ach1 through ach5 (25, 50, 75, 100, 150). These reports run whether
		// or not sign-in succeeded.
		if(highscore >= 25)
		{
		Social.ReportProgress(ach1, 100.0f, (bool success) => {
		});
		}
		
			if(highscore >= 50)
			{
			Social.ReportProgress(ach2, 100.0f, (bool success) => {
			});
			}
				
			if(highscore >= 75)
			{
		Social.ReportProgress(ach3, 100.0f, (bool success) => {
			
			});
			}
				
			if(highscore >= 100)
			{
			Social.ReportProgress(ach4, 100.0f, (bool success) => {
				
			});
			}
							
			if(highscore >= 150)
			{
			Social.ReportProgress(ach5, 100.0f, (bool success) => {
				
			});
			}
							
			if(highscore >= 200)
			{
			Social.ReportProgress(ach6, 100.0f, (bool success) => {
				
			});
			}
							
			if(highscore >= 300)
			{
			Social.ReportProgress(ach7, 100.0f, (bool success) => {
				
			});
			}
							
			if(highscore >= 400)
			{
			Social.ReportProgress(ach8, 100.0f, (bool success) => {
				
			});
			}
							
			if(highscore >= 600)
			{
			Social.ReportProgress(ach9, 100.0f, (bool success) => {
				
			});
			}
							
			if(highscore >= 800)
			{
			Social.ReportProgress(ach10, 100.0f, (bool success) => {
				
			});
			}
});
	}

	void OnClick(){
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				//Who cares
				Social.ShowAchievementsUI ();
			} else {
				Debug.Log("Logg In Failure");
			}
		});
	}
}
