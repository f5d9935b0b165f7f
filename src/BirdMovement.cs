using UnityEngine;

/// <summary>
/// Player control: tap to start, tap to flap, bounces between walls, dies on the floor.
/// </summary>
public class BirdMovement : MonoBehaviour {

	GameObject go;
	GameObject sc;
	GameObject ur;
	GameObject ur1;

	public AudioClip audiofly;
	public AudioClip audiodie;

	public int score_godmode;
	public float horizontal_speed;

	public float vertical_speed;
	public bool MoveLeft;
	public bool dead;
	public bool start;
	public bool godmode;
	bool flap;
	bool playaudio=true;
	public bool GOUI=true;
	GameObject tap2play;

	Animator animator; // To store a reference to the Animator component.
	private Advertisement  adv; //To access the Advertisement component
	private BirdMovement instance;

	// Use this for initialization
	void Start () {


		instance = this;
	
		animator = GetComponentInChildren <Animator> ();
		
			// Gravity stays off until the first tap so the bird hovers on the start screen.
			rigidbody2D.gravityScale=0f;
		go=GameObject.FindGameObjectWithTag ("GO");
		sc = GameObject.FindGameObjectWithTag ("SC");
		ur = GameObject.FindGameObjectWithTag ("uiroot");
		ur1 = GameObject.FindGameObjectWithTag ("uiroot1");
		// These panels must exist when Start runs, since they are found by tag and then hidden; an
		// inactive object cannot be found by tag afterwards.
		go.SetActive (false);
		sc.SetActive(false);
		ur.SetActive(false);
		ur1.SetActive(false);
		tap2play=GameObject.FindGameObjectWithTag ("Tap2Play");

		//GameObject to access other component
		GameObject ob = GameObject.FindGameObjectWithTag("MainCamera");
		adv = ob.GetComponent <Advertisement>();
			
	}
	//when the home button is pressed
	void OnApplicationPause(){

		//preventing the game from running when home button pressed
		if(!ur.activeInHierarchy)
		{       
			Time.timeScale=0f;
			ur1.SetActive(true);
		}
	}		
	// Update is called once per frame
	void Update () {
		      	
			// The first tap both starts the run and counts as a flap, because the next check also
			// sees start as true.
			if (!start && Input.GetMouseButtonDown(0)) {
						rigidbody2D.gravityScale=0.8f;
						start = true;
						sc.SetActive(true);
						tap2play.SetActive(false);
				}

				if (!dead && Input.GetMouseButtonDown(0) && start) {
						// Gravity is zeroed during a flap and set to 1.5 again by gravity() 0.2 s
						// later.
						rigidbody2D.gravityScale=0f;
						//To play the flying sound
						audio.PlayOneShot(audiofly);
						flap = true;
				}
		}

	/// <summary>
	/// Called via Invoke after death; clearing GOUI stops further scheduling.
	/// </summary>
	void GOUIpanel(){
		GOUI = false;
		go.SetActive(true);
		ur.SetActive(true);
	}
		void FixedUpdate () {
	
			// If the bird is dead we don't want to make it flap, if it's alive however we do
		if (dead) {

						//dead animation
						animator.SetBool ("dead", true); 
						// Ensures the death sound plays once even though FixedUpdate keeps
						// running.
						if (playaudio) {
								//To play the die sound
								audio.PlayOneShot (audiodie);
								playaudio = false;
						}
			//gameover pane
			if (GOUI) {
				//to enable the advertvisement
				instance.adv.gameover=true;
				//Time delay for gameover panel
				Invoke ("GOUIpanel",3f);
						}
				} else {

						//flapping the sparrow
						if (flap) {
								// Flap impulse is capped at magnitude 250 whatever vertical_speed
								// is set to.
								rigidbody2D.AddForce (Vector3.ClampMagnitude (Vector3.up * vertical_speed, 250));
								flap = false;
								Invoke ("gravity", 0.2f);
						}
						
						//The Direction of the sparrow is set
						if (MoveLeft) {
								animator.SetBool ("Trans", true);
								//To close godmode
								if (godmode && score_godmode == 0) {
										godmode = false;
								}
								rigidbody2D.AddForce (Vector3.left * horizontal_speed);
						} else {
								animator.SetBool ("Trans", false);
								//To close godmode
								if (godmode && score_godmode == 0) {
										godmode = false;
								}
								rigidbody2D.AddForce (Vector2.right * horizontal_speed);
						}		
						
						//The tilting of the sparrow
						if (rigidbody2D.velocity.y >= 0) {

								transform.rotation = Quaternion.Euler (0, 0, 0);
						}
						
						if (rigidbody2D.velocity.y < 0) {
								if (MoveLeft) {
										// Nose tilts up to 25 degrees while falling, reaching full
										// tilt at a fall speed of 4, for example speed 2 gives
										// 12.5 degrees.
										transform.rotation = Quaternion.Euler (0, 0, Mathf.Lerp (0, 25, -rigidbody2D.velocity.y / 4));
								} else {
										transform.rotation = Quaternion.Euler (0, 0, Mathf.Lerp (0, -25, -rigidbody2D.velocity.y / 4));
								}
						}
			
			
				}
		}

	//increased gravity after slwing it down for a while
	void gravity()
	{
				gameObject.rigidbody2D.gravityScale = 1.5f;
		}
	 
	void OnDestroy() {
				instance = null;
		}
	
	//collider for bird with the ground and walls
	void OnCollisionEnter2D(Collision2D collider) {
				if(collider.gameObject.CompareTag("floor"))
				{		
						dead = true;
				}
				
				else if(collider.gameObject.CompareTag("wall"))
				{
				// Each wall hit flips direction and mirrors the sprite with a 180 degree Y
				// rotation.
				if(MoveLeft){
				transform.rotation = Quaternion.Euler (0, 0, 0);
				MoveLeft=false;
			
			     }
				else{
				transform.rotation = Quaternion.Euler (0, 180, 0);
				MoveLeft=true;
				}
			}
	}
}
