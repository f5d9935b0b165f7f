using UnityEngine;

public class FloorScript : MonoBehaviour {

	public GameObject scoreflash;
	Vector3 v;
	BirdMovement bm;
	FloorScript instance;
	GameObject bird;
	// Use this for initialization
	void Start () {

		instance = this;		
		
		//To access other component
		bird = GameObject.FindGameObjectWithTag ("Player");
		if (bird != null) {
			bm = bird.GetComponent<BirdMovement> ();	
		}		
	}
	
	void OnDestroy() {
		instance = null;
	}
	
	/// <summary>
	/// The floor kills the bird and flashes where an egg lands.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider){
		
		//void dead when bird hit with floor
		if (collider.gameObject.CompareTag ("Player")) {
			
			// Assumes a Player existed at Start; bm stays null otherwise.
			instance.bm.dead = true;
			
			//flash when the egg is broken
		} else if (collider.gameObject.CompareTag ("LeftBirdEgg") || collider.gameObject.CompareTag ("RightBirdEgg")) {
			
			v=collider.gameObject.transform.position;

			// No flash after death, so broken eggs do not flash over the game-over screen.
			if(!instance.bm.dead){
				
				//Flashing the background
				Instantiate(scoreflash,v,Quaternion.identity);
				}

			}
		}
}
