using UnityEngine;

/// <summary>
/// Menu scene setup; shows the current background without advancing "BG".
/// </summary>
public class GameManagerlevel0 : MonoBehaviour {
	public GameObject player;
	public GameObject BackGround1;
	public GameObject BackGround2;
	public GameObject BackGround3;
	public GameObject sky;
	public GameObject MainMenu;
	public GameObject Grass;
	Vector3 v;
	 
	
	// Use this for initialization
	void Start () {
		// The same portrait and anti-aliasing setup as the game scene, so both scenes look alike.
		Screen.orientation = ScreenOrientation.Portrait;
		//Prevents our game tower flickering on gpu drivers
		QualitySettings.antiAliasing = 0;
		
		v = new Vector3 (0f, 0.6f, -0.25f);
		Instantiate (player, v, Quaternion.identity);
		Instantiate (sky);
		Instantiate (Grass);
		Instantiate (MainMenu);
		
		//Our background has three objcts, they are summoned in turn depending upon what was shown previously
		int l = PlayerPrefs.GetInt ("BG", 0);
		// Case 3 maps to BackGround1, matching the cycle used in GameManager.
		switch (l) {
		case 0: Instantiate (BackGround1);
			break;
		case 1: Instantiate (BackGround2);
			break;
		case 2: Instantiate (BackGround3);
			break;	
		case 3: Instantiate (BackGround1);
			break;	
		}
		
	}
	
	
	
}
