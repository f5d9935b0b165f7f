/*
 * An egg that falls 0.02 units per physics step. Touching the Player-tagged object turns on the
 * bird's godmode and sets score_godmode to 2, while touching an egglooper only deactivates it,
 * with no score change.
 */
using UnityEngine;

public class Specialeggcode : MonoBehaviour
{
	BirdMovement bm;
	Specialeggcode instance;
	GameObject bird;
	void Start(){
		instance = this;
		
		bird = GameObject.FindGameObjectWithTag("Player");
		if(bird != null){ 
			bm= bird.GetComponent<BirdMovement>();
		}
	}
	void OnDestroy()
	{
		instance = null;
	}
	
	void FixedUpdate () {
		Vector2 pos=transform.position;
		pos.y-=0.02f;
		transform.position=pos; 
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Player"))
		{
			instance.bm.godmode = true;
			instance.bm.score_godmode = 2;
			gameObject.SetActive(false);
		}	
		if(collider.gameObject.CompareTag("egglooper")) {
			gameObject.SetActive(false);
		}
	
	}

}
