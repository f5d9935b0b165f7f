/*
 * Mute toggle: the saved "mute" is 1 for sound on, which is the default, and 0 for muted. Start
 * applies it to the listener and the toggle, and OnClick flips it and saves it.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	public UISprite sprite;
	int mute;
	// Use this for initialization
	void Start () {
		mute = PlayerPrefs.GetInt ("mute", 1);

			if (mute==0) {
	
				gameObject.GetComponent<UIToggle> ().value = true;
				AudioListener.volume = 0f;
			} else {
				
			gameObject.GetComponent<UIToggle> ().value = false;
			AudioListener.volume = 100f;
			}
		}
	
	void OnClick(){
		
		if (mute == 0) {
			mute = 1;
			
			AudioListener.volume=100f;
			
		} else {
			mute = 0;
			
			
			AudioListener.volume=0f;
		}
		PlayerPrefs.SetInt ("mute", mute);
	}
	
}
