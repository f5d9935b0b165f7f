/*
 * Clears any pause, since timeScale survives scene loads, then reloads scene 1.
 */
using UnityEngine;

public class RestartButtonController : MonoBehaviour {

	void OnClick () {
	
		if(Time.timeScale==0f)
		{Time.timeScale=1f;}
		
		Application.LoadLevel (1);	
	}
	
}
