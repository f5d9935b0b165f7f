/*
 * Opens the app's store page URL on click.
 */
using UnityEngine;

public class RateScript : MonoBehaviour {

	void OnClick () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.lannotix.BirdTrance");
	}
	
}
