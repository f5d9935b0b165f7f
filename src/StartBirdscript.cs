/*
 * Moves the bird sideways with gravity off, pushing it left or right by a constant force every
 * physics step and tilting it with its fall speed. Hitting a wall-tagged collider reverses its
 * direction and turns it around the y axis.
 */
using UnityEngine;

public class StartBirdscript : MonoBehaviour
{
	public float horizontal_speed;
	public float vertical_speed;
	public bool MoveLeft;
	Animator animator;

	// Use this for initialization
	void Start(){
		animator = GetComponentInChildren<Animator>();
		gameObject.rigidbody2D.gravityScale=0;
	}
	
	void FixedUpdate () {

		if(MoveLeft){		
			animator.SetBool("Trans",true);
			
			rigidbody2D.AddForce(Vector3.left*horizontal_speed);
			
			if(rigidbody2D.velocity.y>=0)
				transform.rotation=Quaternion.Euler(0,0,0);
			if(rigidbody2D.velocity.y< 0){
				// The tilt grows with falling speed, and because Lerp clamps its factor, a fall at
				// 2 units/s gives 12.5 degrees while 4 or faster stays at 25.
				transform.rotation=Quaternion.Euler(0,0,Mathf.Lerp(0,25,-rigidbody2D.velocity.y/4f));
			}
		}
		
		else{
			animator.SetBool("Trans",false);

			rigidbody2D.AddForce(Vector2.right*horizontal_speed);
			
			if(rigidbody2D.velocity.y>=0)
				transform.rotation=Quaternion.Euler(0,0,0);
			if(rigidbody2D.velocity.y< 0){
				transform.rotation=Quaternion.Euler(0,0,Mathf.Lerp(0,-25,-rigidbody2D.velocity.y/4f));
			}
		}
		
		
	}
	
	void OnCollisionEnter2D(Collision2D collider)
	{
		
		if(collider.gameObject.CompareTag("wall"))
		{
			if(MoveLeft){
				transform.rotation=Quaternion.Euler(0,0,0);
				MoveLeft= false;
			}
			else{
				transform.rotation=Quaternion.Euler(0,180,0); 
				MoveLeft = true;
			}
		}
	}
	
}
