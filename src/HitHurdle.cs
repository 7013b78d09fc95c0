/*
 * Knocks over a race hurdle when a runner enters its trigger. OnTriggerEnter reads the entering
 * object's tag and plays a hit sound when the "Sound" preference is 1. It then pushes the hurdle
 * forward with its Rigidbody, gives it a rotation chosen by rand, turns on gravity and notifies
 * the matching AI dog or the player dog. Update rerolls rand every frame, so the tilt depends on
 * the frame of impact. Half a second after a knock, RemoveForce makes the collider solid and
 * destroys the hurdle two seconds later. An object named "pCube43" is never pushed and plays its
 * hit sound at most once.
 */
using UnityEngine;

public class HitHurdle : MonoBehaviour {

	/// <summary>
	/// These four references are overwritten in Start by looking up the objects named "AI1" to
	/// "AI4". Each one is told about a hit by the dog whose tag is "dog1" to "dog4".
	/// </summary>
	public AIDogsRunning dog1;
	public AIDogsRunning dog2;
	public AIDogsRunning dog3;
	public AIDogsRunning dog4;
	public PlayerDogController playerdog;
	/// <summary>
	/// This flag is static, so all hurdles share it. A player-dog hit on any hurdle sets it true,
	/// and every hurdle's Start sets it back to false.
	/// </summary>
	public static bool doghitted;
	/// <summary>
	/// rb moves the knocked hurdle, and coll stops being a trigger in RemoveForce.
	/// </summary>
	Rigidbody rb;
	CapsuleCollider coll;
	public GameObject HitHurdleSound;
	public GameObject PlayerHitHurdleSound;


	/// <summary>
	/// force starts at 100. An "AddAutoForce" entry raises it to 200, and it stays 200 until
	/// RemoveForce runs. A dog entering within that half second therefore also pushes with 200.
	/// </summary>
	int force;
	/// <summary>
	/// rand is 0 to 4, because Random.Range with int arguments excludes the upper bound.
	/// </summary>
	int rand;
	/// <summary>
	/// once keeps the "pCube43" hurdle's sound from repeating.
	/// </summary>
	bool once;

	/// <summary>
	/// GameObject.Find returns null for a missing name, so GetComponent would throw here if "AI1"
	/// to "AI4" or the "PlayerController" tag is absent from the scene.
	/// </summary>
	void Start () {
		once = false;
		doghitted = false;
		force = 100;
		rb = this.gameObject.GetComponent<Rigidbody> ();
		coll = gameObject.GetComponent<CapsuleCollider> ();
		dog1 = GameObject.Find ("AI1").GetComponent<AIDogsRunning> ();
		dog2 = GameObject.Find ("AI2").GetComponent<AIDogsRunning> ();	
		dog3 = GameObject.Find ("AI3").GetComponent<AIDogsRunning> ();
		dog4 = GameObject.Find ("AI4").GetComponent<AIDogsRunning> ();
		playerdog = GameObject.FindGameObjectWithTag ("PlayerController").GetComponent<PlayerDogController> ();
	}

	void Update () {
		// Each of the five rand values maps to one of five fixed rotations. The mapping is
		// permuted differently in every tag branch below.
		rand =  Random.Range (0,5);

	}



	/// <summary>
	/// Each tag check is a separate if, but an object has only one tag, so at most one branch runs
	/// per entry.
	/// </summary>
	void OnTriggerEnter(Collider collidedDog){

		// "pCube43" is excluded here, so an auto-force trigger never moves that object.
		if (collidedDog.gameObject.tag == "AddAutoForce" && this.gameObject.name!="pCube43") {
			force = 200;
			rb.AddRelativeForce (Vector3.forward * force);
			// Rotate applies Euler degrees to the current orientation at once. For example, rand 2
			// adds (10, 15, 30).
			if (rand == 1) {
				this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
			} else if (rand == 2) {
				this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
			} else if (rand == 4) {
				this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
			}else if(rand==3){
				this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
			}else if(rand==0){
				this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
			}
			// The hurdle falls once knocked, because gravity is switched on only at this point.
			rb.useGravity = true;
			// Every knock schedules its own RemoveForce call, so repeated hits queue several
			// calls.
			Invoke ("RemoveForce", 0.5f);
		}
		// The AI dog branches share one pattern: sound, then a knock (except for "pCube43"), then
		// the dog's DogHittedToHurdle.
		if(collidedDog.gameObject.tag=="dog1"){
			

			if (PlayerPrefs.GetInt ("Sound") == 1) {
				// RemoveForce is never scheduled for "pCube43", so once is never reset after the
				// first hit. That hurdle sounds only on its first hit.
				if (this.gameObject.name == "pCube43" && !once) {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					// The spawned sound object is destroyed after its clip's length, so the prefab
					// needs an AudioSource with a clip assigned.
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
					once = true;
				} else if (this.gameObject.name != "pCube43") {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
				}
			}

			// Only hurdles other than "pCube43" get pushed and later destroyed.
			if (this.gameObject.name != "pCube43") {
				rb.AddRelativeForce (Vector3.forward * force);
				if (rand == 4) {
					this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
				} else if (rand == 0) {
					this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
				} else if (rand == 2) {
					this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
				}else if(rand==3){
					this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
				}else if(rand==1){
					this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
				}
				rb.useGravity = true;
				Invoke ("RemoveForce", 0.5f);
			}
			// The dog is notified even for "pCube43", which gives sound and penalty without
			// moving.
			dog1.DogHittedToHurdle ();
		}

		// This is the same flow for dog2, with a different rand-to-rotation mapping.
		if(collidedDog.gameObject.tag=="dog2"){

		
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				if (this.gameObject.name == "pCube43" && !once) {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
					once = true;
				} else if (this.gameObject.name != "pCube43") {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
				}
			}

			if (this.gameObject.name != "pCube43") {
				rb.AddRelativeForce (Vector3.forward * force);
				if (rand == 0) {
					this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
				} else if (rand == 3) {
					this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
				} else if (rand == 1) {
					this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
				}else if(rand==2){
					this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
				}else if(rand==4){
					this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
				}
				rb.useGravity = true;
				Invoke ("RemoveForce", 0.5f);
			}
			dog2.DogHittedToHurdle ();
		}

		// This is the same flow for dog3.
		if(collidedDog.gameObject.tag=="dog3"){


			if (PlayerPrefs.GetInt ("Sound") == 1) {
				if (this.gameObject.name == "pCube43" && !once) {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
					once = true;
				} else if (this.gameObject.name != "pCube43") {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
				}
			}

			if (this.gameObject.name != "pCube43") {
				rb.AddRelativeForce (Vector3.forward * force);
				if (rand == 4) {
					this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
				} else if (rand == 1) {
					this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
				} else if (rand == 2) {
					this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
				}else if(rand==3){
					this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
				}else if(rand==0){
					this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
				}
				rb.useGravity = true;
				Invoke ("RemoveForce", 0.5f);
			}
			dog3.DogHittedToHurdle ();
				
		}

		// This is the same flow for dog4.
		if(collidedDog.gameObject.tag=="dog4"){

		
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				if (this.gameObject.name == "pCube43" && !once) {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
					once = true;
				} else if (this.gameObject.name != "pCube43") {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
				}
			}

			if (this.gameObject.name != "pCube43") {
				rb.AddRelativeForce (Vector3.forward * force);
				if (rand == 2) {
					this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
				} else if (rand == 1) {
					this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
				} else if (rand == 4) {
					this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
				}else if(rand==3){
					this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
				}else if(rand==0){
					this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
				}
				rb.useGravity = true;
				Invoke ("RemoveForce", 0.5f);
			}
			dog4.DogHittedToHurdle ();
		}

		// The player dog uses the same sound and knock steps, plus the shared doghitted flag.
		if (collidedDog.gameObject.tag == "PlayerDog") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				if (this.gameObject.name == "pCube43" && !once) {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
					once = true;
				} else if (this.gameObject.name != "pCube43") {
					var sound = Instantiate (HitHurdleSound, this.transform.position, 
						this.transform.rotation);
					Destroy (sound , sound.transform.GetComponent<AudioSource> ().clip.length);
				}
			}

			if (this.gameObject.name != "pCube43") {
				rb.AddRelativeForce (Vector3.forward * force);
				if (rand == 0) {
					this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
				} else if (rand == 1) {
					this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
				} else if (rand == 4) {
					this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
				}else if(rand==3){
					this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
				}else if(rand==2){
					this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
				}
				rb.useGravity = true;
				Invoke ("RemoveForce", 0.5f);
			}
			// While the speed booster is active the player dog takes no hit penalty, but the
			// hurdle is still knocked and doghitted is still raised.
			if(!playerdog.speedbooster)
			{
				playerdog.DogHittedToHurdle();
			}
			doghitted = true;
			// Each hit schedules its own reset, so an earlier reset can clear a later hit's flag.
			// For example, hits at 0 s and 1.5 s leave the flag true only until 2 s.
			Invoke ("ResetDogHitted", 2f);

		}
		// The cycle tags only knock the hurdle: there is no sound, no dog notification and no
		// doghitted.
		if(collidedDog.gameObject.tag=="PlayerCycleDog" && this.gameObject.name !="pCube43"){
			rb.AddRelativeForce (Vector3.forward * force);
			if (rand == 4) {
				this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
			} else if (rand == 3) {
				this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
			} else if (rand == 2) {
				this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
			}else if(rand==0){
				this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
			}else if(rand==1){
				this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
			}
			rb.useGravity = true;
			Invoke ("RemoveForce", 0.5f);
		}

		// This gives the same knock for "dog1Cycle", with its own rotation order.
		if(collidedDog.gameObject.tag=="dog1Cycle" && this.gameObject.name !="pCube43"){
			rb.AddRelativeForce (Vector3.forward * force);
			if (rand == 0) {
				this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
			} else if (rand == 3) {
				this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
			} else if (rand == 1) {
				this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
			}else if(rand==4){
				this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
			}else if(rand==2){
				this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
			}
			rb.useGravity = true;
			Invoke ("RemoveForce", 0.5f);
		}

		// This gives the same knock for "dog2Cycle".
		if(collidedDog.gameObject.tag=="dog2Cycle" && this.gameObject.name!="pCube43"){
			rb.AddRelativeForce (Vector3.forward * force);
			if (rand == 1) {
				this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
			} else if (rand == 0) {
				this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
			} else if (rand == 3) {
				this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
			}else if(rand==2){
				this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
			}else if(rand==4){
				this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
			}
			rb.useGravity = true;
			Invoke ("RemoveForce", 0.5f);
		}

		// This gives the same knock for "dog3Cycle".
		if(collidedDog.gameObject.tag=="dog3Cycle" && this.gameObject.name != "pCube43"){
			rb.AddRelativeForce (Vector3.forward * force);
			if (rand == 0) {
				this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
			} else if (rand == 4) {
				this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
			} else if (rand == 2) {
				this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
			}else if(rand==3){
				this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
			}else if(rand==1){
				this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
			}
			rb.useGravity = true;
			Invoke ("RemoveForce", 0.5f);
		}

		// This gives the same knock for "dog4Cycle".
		if(collidedDog.gameObject.tag=="dog4Cycle" && this.gameObject.name != "pCube43"){
			rb.AddRelativeForce (Vector3.forward * force);
			if (rand == 4) {
				this.gameObject.transform.Rotate (new Vector3(5f,10f,20f));
			} else if (rand == 3) {
				this.gameObject.transform.Rotate (new Vector3(10f,15f,30f));
			} else if (rand == 1) {
				this.gameObject.transform.Rotate (new Vector3(15f,20f,40f));
			}else if(rand==2){
				this.gameObject.transform.Rotate (new Vector3(20f,30f,45f));
			}else if(rand==0){
				this.gameObject.transform.Rotate (new Vector3(10f,25f,35f));
			}
			rb.useGravity = true;
			Invoke ("RemoveForce", 0.5f);
		}


	}


	/// <summary>
	/// This runs 0.5 s after a knock. It restores force to 100 and resets once.
	/// </summary>
	void RemoveForce(){
		force = 100;
		// With isTrigger off, the collider becomes solid and OnTriggerEnter stops firing for this
		// hurdle while it falls.
		coll.isTrigger = false;
		once = false;
		// The hurdle is removed two seconds later, about 2.5 s after the knock.
		Destroy (this.gameObject, 2f);
	}


	 /// <summary>
	 /// This runs 2 s after a player-dog hit and clears the shared flag for every hurdle.
	 /// </summary>
	 void ResetDogHitted(){
		doghitted = false;
	}



		
}
