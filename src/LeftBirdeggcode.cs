using UnityEngine;

/// <summary>
/// A falling egg; catching it while flying left kills the bird unless godmode is on.
/// </summary>
public class LeftBirdeggcode : MonoBehaviour {
	
	BirdMovement bm; 
	LeftBirdeggcode instance;
	GameObject bird;
	public GameObject babybirdleft;
	public GameObject babybirdleftspec;
	
	// Use this for initialization
	void Start () {
		
		instance = this;		

		bird = GameObject.FindGameObjectWithTag ("Player");
		if (bird != null) {
			bm = bird.GetComponent<BirdMovement> ();	
		}	
		
	}
	
	void FixedUpdate(){
		//Our local Vector object
		Vector2 pos;
		pos=transform.position;
		//it drop our eggs simultaneously
		pos.y=pos.y-0.02f;
		transform.position=pos;
	}
	
	void OnTriggerEnter2D(Collider2D collider){
		
		//collider. If our bird hit the object
		if (collider.gameObject.CompareTag ("Player")) {
			
			//death of the bird and and baby entry if it hit the baby left bird egg
			if (instance.bm.MoveLeft){
				// In godmode a wrong-side catch hatches a special chick and spends one of
				// score_godmode.
				if(instance.bm.godmode && !instance.bm.dead){

				Instantiate(babybirdleftspec,transform.position,Quaternion.identity);		
				instance.bm.score_godmode--;
				Score.AddPoints();
				}
				else{
				instance.bm.dead=true;}
			}
			else{
				if(!instance.bm.dead)
				{
					
					//destroys our egg giving birth to a baby bird, which flies away
					if(instance.bm.godmode)
					{Instantiate(babybirdleftspec,transform.position,Quaternion.identity);
					}
					else
					{			
					Instantiate(babybirdleft,transform.position,Quaternion.identity);	
					}
				}
				
				//calling score counter from other script		
				Score.AddPoints();
			}
			
			//disappear the GO, returns to pool once it gets hit or reach to end of the visible region
			gameObject.SetActive(false);
		} 
		
		// An egg reaching the egglooper was missed: it goes back to the pool and costs points.
		if (collider.gameObject.CompareTag ("egglooper")) {			
			gameObject.SetActive (false);
			Score.reducePoints ();
		}
	} 
	
	//clearing the local object
	void OnDestroy() {
		instance = null;
	}
	
}
