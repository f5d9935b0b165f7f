/*
 * Scrolls the object right each physics step and sends it back to a fixed left x when it touches a
 * Bwall.
 */
using UnityEngine;

public class Skycode : MonoBehaviour {

	Vector3 pos;
	void FixedUpdate () {
		pos = transform.position;
		pos.x+=0.01f; 
		transform.position =pos;
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Bwall")) {
			pos = transform.position;
			pos.x =	-7.73062f; 
			transform.position = pos;
		}
	}

}
