/*
 * Counts finished games. The lifetime total shows the rate button after 13 games, while gamecount
 * runs from 0 to 13 and then wraps.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	public GameObject ratebutton;
	int playedgamecount ;
	int totalG;
	// Use this for initialization
	void Start () {
		ratebutton.SetActive (false);
		playedgamecount =PlayerPrefs.GetInt("gamecount",0);
		totalG=PlayerPrefs.GetInt("totalG",0);
		totalG++;
		playedgamecount++;
		if (totalG>13) {
			ratebutton.SetActive (true);
		}
		// Because of the wrap, gamecount is 0, which is when Advertisement shows its banner, once
		// every 14 games.
		if (playedgamecount > 13) {
			playedgamecount = 0;
		}
		PlayerPrefs.SetInt ("gamecount", playedgamecount);
		PlayerPrefs.SetInt ("totalG", totalG);
	}
	
}
