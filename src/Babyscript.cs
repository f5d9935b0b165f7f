/*
 * Baby bird that plays its sound on spawn, drifts up and away each physics step, and is destroyed
 * on entering a Bwall trigger.
 */
using UnityEngine;

public class Babyscript : MonoBehaviour {

	bool flag;
	public AudioClip collidebird;
	Vector2 pos;
 
	// Use this for initialization

	void Start () {
		
		audio.PlayOneShot (collidebird);
		// Tag babyr moves left and anything else moves right; each step adds 0.04 sideways and
		// 0.02 up to the cached position.
		if(gameObject.CompareTag("babyr"))
			flag=true;
		else
			flag=false;
		pos=transform.position;
	}

	void OnTriggerEnter2D(Collider2D collider){
			if (collider.gameObject.CompareTag("Bwall"))
						Destroy (gameObject);	
	}

	void FixedUpdate(){
				if (flag) {
						pos.x=pos.x-0.04f;
						pos.y=pos.y+0.02f;
						transform.position = pos;	
				} else {
						pos.x=pos.x+0.04f;
						pos.y=pos.y+0.02f;
						transform.position = pos;		
				}
	}
}
