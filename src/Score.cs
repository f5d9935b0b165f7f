/*
 * Keeps a static score that eggs change through static calls and shows it while the Player-tagged
 * bird lives. Once the bird is dead and GOUI is false, the second label shows either a new high
 * score or the score beside the record. The record is read from PlayerPrefs at start and saved on
 * Escape or on destroy.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
	BirdMovement bird;
	public UILabel nguilabel1, nguilabel2;
	public static int score=0;
	static int highscore;
	static Score instance;
	int nscore;
	public static void AddPoints()
	{
		// These calls depend on the instance set in Start, and the score is frozen once the bird
		// is dead.
		if(instance.bird.dead){ return;}
		score++;
	}
	public static void reducePoints()
	{
		if(instance.bird.dead){ return;}
		score-=2;
	}

	void Start () {

		nguilabel1.text= string.Empty;
		nguilabel2.text = string.Empty; 
		instance = this;
		GameObject birdObject = GameObject.FindGameObjectWithTag("Player");
		if(birdObject == null)
			Debug.LogError("Could not find an object with tag 'Player'");
		bird= birdObject.GetComponent<BirdMovement>();
		score=0;
		highscore = PlayerPrefs.GetInt("highscore",0);
	}
	void OnDestroy()
	{
		if(instance != this){ return;}
		instance = null;
		PlayerPrefs.SetInt("highscore",highscore);
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PlayerPrefs.SetInt("highscore",highscore);
			Application.Quit();
		}
		if(!instance.bird.dead)
		{
			if(instance.bird.godmode)
				 nguilabel1.text = score.ToString() + "\nExtra Life :"+instance.bird.score_godmode;
			else 
			{
				nguilabel1.text = score.ToString();
				// This keeps the record from before the run so the death screen can compare
				// against it, but it is not refreshed while in godmode.
				nscore = highscore;
			}
		}
		else 
		{
			if(!instance.bird.GOUI)
			{
				nguilabel1.text =string.Empty;
				if(score>nscore)
				{ 
					highscore = score; 
					nguilabel2.text = "New HighScore : "+ highscore; 
				}
				else 
				{
					nguilabel2.text = "Score : " + score + "\nHigh Score : " + highscore; 
				} 
			}
		}
	}
}
