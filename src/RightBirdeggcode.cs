/*
 * An egg that falls at a fixed rate; touching the Player-tagged object scores and spawns a baby
 * bird, or kills the bird, depending on its MoveLeft, godmode and dead flags, while touching an
 * egglooper costs two points. Either contact deactivates the egg.
 */
using UnityEngine;

public class RightBirdeggcode : MonoBehaviour
{
	BirdMovement bm;
	RightBirdeggcode instance;
	GameObject bird;
	public GameObject babybirdright;
	public GameObject babybirdrightspec;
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
		// The egg moves 0.02 units per physics step, so its speed follows the fixed timestep.
		pos.y-=0.02f;
		transform.position=pos; 
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Player"))
		{
			switch(instance.bm.MoveLeft){ 
			case true : 
					if(!instance.bm.dead){
					Score.AddPoints();
					if(instance.bm.godmode)
					Instantiate(babybirdrightspec,transform.position, Quaternion.identity);
					else 
					Instantiate(babybirdright,transform.position, Quaternion.identity);
				}
				else
					instance.bm.dead = true;
				break;
			// Catching it while MoveLeft is false is survived only in godmode, and that costs one
			// score_godmode.
			case false : 
					if(instance.bm.godmode && !instance.bm.dead)
					{	
						Instantiate(babybirdrightspec,transform.position, Quaternion.identity);
						instance.bm.score_godmode--;
						Score.AddPoints();
					} 
					else 
				instance.bm.dead = true;
				break;
			}
			gameObject.SetActive(false);
		}
		if(collider.gameObject.CompareTag("egglooper")) { 
			Score.reducePoints();
			gameObject.SetActive(false);
		}
	}

}
