using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the game scene, pools eggs, rotates backgrounds and spawns eggs on a timer.
/// </summary>
public class GameManager : MonoBehaviour {


		//GameObjects to be instantiated
	public GameObject LeftBirdEgg;
	public GameObject RightBirdEgg;
	public GameObject Special_egg;
	public GameObject player;
	public GameObject egglooper;
	public GameObject BackGround1;
	public GameObject BackGround2;
	public GameObject BackGround3;
	public GameObject score;
	public GameObject sky;
	public GameObject uir;
	public GameObject uir1;
	public GameObject GameOver;
	public GameObject Grass;
	 
	GameObject pobj; 
 
	Vector3 v; 

		//List to limit the no of Eggs in the gameplay
	List <GameObject> leftpool; 
	List <GameObject> rightpool; 
 
	int j;
	int k;
	int l;
 
	bool flag;

		//glocal object to access other components
	BirdMovement bm;
	GameManager instance;
	void Start () {
		
		Screen.orientation = ScreenOrientation.Portrait;

		//Prevents our game tower flickering on gpu drivers

		QualitySettings.antiAliasing = 0;

		instance = this;

		// The Player must be instantiated before the tag lookup below, or bm stays null.
		v = new Vector3 (0f, 0.6f, -0.25f);
		Instantiate (player, v, Quaternion.identity);
		egglooper.SetActive(true);

		//Local object reference to access components
		GameObject ob = GameObject.FindGameObjectWithTag ("Player");
		if (ob != null) {
			bm = ob.GetComponent<BirdMovement> ();
		}


		//Calling the rest of out GO's
				Instantiate (GameOver);
				Instantiate (score);
				Instantiate (uir);
				Instantiate (uir1);
				Instantiate (sky);
				Instantiate (Grass);
		//Our lsit that we'll use to store left bird eggs
		leftpool=new List<GameObject>();
		// Five pooled eggs per side cap how many can be on screen at once; spawns are skipped when
		// all are active.
		for (int i = 0; i <5 ; i++) {
			GameObject ob1=(GameObject)GameObject.Instantiate (LeftBirdEgg);
			ob1.SetActive(false);
			leftpool.Add(ob1);
		}

		//Our lsit that we'll use to store right bird eggs
		rightpool=new List<GameObject>();
		for (int i = 0; i <5 ; i++) {
			GameObject ob1=(GameObject)GameObject.Instantiate (RightBirdEgg);
			ob1.SetActive(false);
			rightpool.Add(ob1);
		}
		
			pobj = (GameObject)GameObject.Instantiate (Special_egg);
			pobj.SetActive (false);
		
		//Our background has three objcts, they are summoned in turn depending upon what was shown previously
		int l = PlayerPrefs.GetInt ("BG", 0);
		
		// "BG" cycles 1, 2, 3, 1; value 0 only happens on first launch, and value 3 shows
		// BackGround1 again.
		switch (l) {
		case 0: Instantiate (BackGround1);
				l=1;
				break;
		case 1: Instantiate (BackGround2);
				l=2;
				break;
		case 2: Instantiate (BackGround3);
				l=3;
				break;	
		case 3: Instantiate (BackGround1);
				l=1;
				break;	
		}
		
		PlayerPrefs.SetInt ("BG", l);
		
		//Our Egg spawner
		InvokeRepeating ("Spawneggs",2f, 3.2f);
		}

		void OnDestroy() {
				instance = null;
			}
		void Spawneggs()
		{
		flag = true;
		//This helps us generate objects in very wide range.
		k = Mathf.RoundToInt (Score.score/40);


		if (!instance.bm.dead && instance.bm.start) {
						//for all the objetcs in that area
						GameObject[] rightegg = GameObject.FindGameObjectsWithTag ("RightBirdEgg");
						GameObject[] leftegg = GameObject.FindGameObjectsWithTag ("LeftBirdEgg");
						GameObject specgo=GameObject.FindGameObjectWithTag("specialegg");
						
						// Reuses the field l as a row index; each row is 1 unit higher so rows do
						// not overlap.
						for (l=0; l<k+1; l++) {
								v = new Vector3 (Random.Range (-2.3f, 2.3f), 5.5f + l, 0);
			if (rightegg != null) {
								//compare all the objects present in the random vector,adjust itis the distance is close
				foreach (GameObject g in rightegg) {
					// Skips a spawn if any egg is within 0.8 units, which keeps eggs from
					// overlapping.
					if(Vector3.Distance (g.transform.position, v) < 0.8f)
					{		
					flag=false;
					break;
						}}
								}
			if(flag && leftegg!=null){
								foreach (GameObject g in leftegg) {
									if(Vector3.Distance (g.transform.position, v) < 0.8f)
									{		
							flag=false;
							break;
												}}
								}
			if(flag && specgo!=null)
								{
									if(Vector3.Distance (specgo.transform.position, v) < 0.8f)
									{		
										flag=false;
									}
									
								}
							if (flag) {
									//Instianting left bird egg in randoms locations
									for(int i=0 ; i<leftpool.Count;i++){ 
											if (!leftpool [i].activeInHierarchy) {
													leftpool [i].transform.position = v;
													
													leftpool [i].transform.rotation = Quaternion.Euler (0, 0, 0);
													leftpool [i].SetActive (true);
													break;
											}
									}
							}
			// Reset and re-query so the left egg just activated counts when placing the right egg.
			flag=true;								
							rightegg = GameObject.FindGameObjectsWithTag ("RightBirdEgg");
							leftegg = GameObject.FindGameObjectsWithTag ("LeftBirdEgg");
							specgo=GameObject.FindGameObjectWithTag("specialegg");
							// Right eggs sit 2 units above left eggs in the same row.
							v = new Vector3 (Random.Range (-2.2f, 2.2f), 7.5f + l, 0);
			if (rightegg != null) {
				
				
				foreach (GameObject g in rightegg) {
					
					if(Vector3.Distance (g.transform.position, v) < 0.8f)
					{		
						flag=false;
						break;
					}}
								}
			if(flag && leftegg!=null){
									
									foreach (GameObject g in leftegg) {
										
										if(Vector3.Distance (g.transform.position, v) < 0.8f)
										{		
										flag=false;
										break;
													}}
								}
							if(flag && specgo!=null) {
									if(Vector3.Distance (specgo.transform.position, v) < 0.8f)
									{	
											flag=false;

									}
											}
							if (flag) {
									for (int i=0 ; i<rightpool.Count;i++) { 
						
											if (!rightpool [i].activeInHierarchy) {
												//position of the egg
											rightpool [i].transform.position = v;
													rightpool [i].transform.rotation = Quaternion.Euler (0, 0, 0);
											rightpool [i].SetActive (true);
									 
													//Periodically generating the special egg
													if (j < 20) {
															j++;
													}
											break;
									}
							}
		
				}
			flag=true;					
					//Creating the special eggs
					rightegg = GameObject.FindGameObjectsWithTag ("RightBirdEgg");
					leftegg = GameObject.FindGameObjectsWithTag ("LeftBirdEgg");
					specgo=GameObject.FindGameObjectWithTag("specialegg");
					v = new Vector3 (Random.Range (-2f, 2f), 9.5f, 0);
			if (rightegg != null) {				
						foreach (GameObject g in rightegg) {
							
							if(Vector3.Distance (g.transform.position, v) < 0.8f)
							{		
								flag=false;
								break;
										}
												}
							}
			if(flag && leftegg!=null){
										
										foreach (GameObject g in leftegg) {
											
											if(Vector3.Distance (g.transform.position, v) < 0.8f)
											{		
											flag=false;
											break;
														}
													}
												}
							if(flag && specgo!=null)
									{
										if(Vector3.Distance (specgo.transform.position, v) < 0.8f)
										{		
											flag=false;
													}

									}
							// j resets only when the spot is clear, so a blocked spot retries next
							// call.
							if(j==20 &&flag)
									{
										j=0;
						// Only one special egg exists, so if it is still active this counter cycle
						// is used up anyway.
						if(!pobj.activeInHierarchy)
								{
									pobj.transform.position=v;
									pobj.transform.rotation = Quaternion.Euler (0, 0, 0);
									pobj.SetActive(true);
									}
								}

							}
					}
		}
}
