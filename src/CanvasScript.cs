/*
 * Acts as a finish-line trigger: when any player or opponent dog enters, it zeroes the player's
 * move speed and all four agent speeds, switches every animator from walk to idle, and then
 * deactivates itself. Update refetches missing references by tag and name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class CanvasScript : MonoBehaviour 
{
	public PlayerDogController player;

	public AIDogsRunning AIDog1;
	public AIDogsRunning AIDog2;
	public AIDogsRunning AIDog3;
	public AIDogsRunning AIDog4;
	Scene activeScene;
	public	GameObject canvas;

	// Use this for initialization
	void Start () 
	{
		activeScene = SceneManager.GetActiveScene ();

	}
	
	// Update is called once per frame
	void Update () 
	{

		// All five references are refetched whenever any one of them is missing.
		if (!player || !AIDog1 || !AIDog2 || !AIDog3 || !AIDog4) 
		{
			player = GameObject.FindGameObjectWithTag ("PlayerDog").GetComponentInParent<PlayerDogController> ();
			AIDog1 = GameObject.Find ("AI1").GetComponentInParent<AIDogsRunning> ();
			AIDog2 = GameObject.Find ("AI2").GetComponentInParent<AIDogsRunning> ();
			AIDog3 = GameObject.Find ("AI3").GetComponentInParent<AIDogsRunning> ();
			AIDog4 = GameObject.Find ("AI4").GetComponentInParent<AIDogsRunning> ();

			// Outside the hunting scene the Canvas is hidden on each lookup pass; once hidden,
			// GameObject.Find can no longer locate it, so the one found first is kept.
			if (activeScene.name != "GameplayHunting") 
			{
				if (!canvas) canvas = GameObject.Find ("Canvas");
				canvas.SetActive (false);
			}

		}

	}



	void OnTriggerEnter(Collider col)
	{ 

		// Accepts both the plain and the Cycle tag for the player and for each of the four dogs.
		if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog" ||col.gameObject.tag == "dog1" || col.gameObject.tag == "dog1Cycle" ||col.gameObject.tag == "dog2"|| col.gameObject.tag == "dog2Cycle" ||col.gameObject.tag == "dog3"|| col.gameObject.tag == "dog3Cycle" ||col.gameObject.tag == "dog4" || col.gameObject.tag == "dog4Cycle")
		{
			Debug.Log ("StopNow");
			SpeederRunGame.SRGGameController.moveSpeed = 0;
			AIDog1.agent.speed = 0;
			AIDog2.agent.speed = 0;
			AIDog3.agent.speed = 0;
			AIDog4.agent.speed = 0;

			AIDog1.SimpleAIDogAnim.SetBool ("walk", false);
			AIDog1.SimpleAIDogAnim.SetBool ("idle",true);
	
			AIDog2.SimpleAIDogAnim.SetBool ("walk", false);
			AIDog2.SimpleAIDogAnim.SetBool ("idle",true);

			AIDog3.SimpleAIDogAnim.SetBool ("walk", false);
			AIDog3.SimpleAIDogAnim.SetBool ("idle",true);

			AIDog4.SimpleAIDogAnim.SetBool ("walk", false);
			AIDog4.SimpleAIDogAnim.SetBool ("idle",true);


			// Only the animator of the player's currently selected dog is switched.
			player.SimpleDogAnim[player.currentDog].SetBool ("walk", false);
			player.SimpleDogAnim[player.currentDog].SetBool ("idle",true);
				// Deactivating this object stops later triggers, so the stop runs once.
				this.gameObject.SetActive (false);
		}
	}
}
