/*
 * Unpauses if the game was paused, because timeScale persists across loads, then loads scene 0.
 */
using UnityEngine;

public class HomeButtonController : MonoBehaviour {

	void OnClick () {

		if(Time.timeScale==0f)
		{Time.timeScale=1f;}
		
		Application.LoadLevel (0);	
	}
	
}
