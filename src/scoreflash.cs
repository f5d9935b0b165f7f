/*
 * Floats the object upward each physics step and destroys it one second after Start.
 */
using UnityEngine;

public class scoreflash : MonoBehaviour
{
	// Use this for initialization
	
	void Start(){
		
		Invoke("killws",1f);
	}
	void FixedUpdate () {
		Vector3 pos=transform.position;
		pos.y+=0.01f;
		transform.position=pos;  
	}
	void killws(){
		Destroy(gameObject);
	}
}
