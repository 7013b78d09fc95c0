/*
 * Acts as a checkpoint trigger. Each time the player or an AI dog enters, in normal or cycle form,
 * that racer's point counter goes up by one. References to the racers are refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceController : MonoBehaviour {
	public PlayerDogController player;
	public AIDogsRunning AIDog1, AIDog2, AIDog3, AIDog4;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		player = GameObject.FindGameObjectWithTag ("PlayerController").GetComponent<PlayerDogController> ();
		AIDog1 = GameObject.Find ("AI1").GetComponent<AIDogsRunning> ();
		AIDog2 = GameObject.Find ("AI2").GetComponent<AIDogsRunning> ();
		AIDog3 = GameObject.Find ("AI3").GetComponent<AIDogsRunning> ();
		AIDog4 = GameObject.Find ("AI4").GetComponent<AIDogsRunning> ();
	}
	void OnTriggerEnter(Collider col)
	{
		// Each racer's two tags map to its own counter field, so one entry raises one counter.
		if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag=="PlayerCycleDog") {
			player.currentpoint++;
		}
		if (col.gameObject.tag == "dog1"|| col.gameObject.tag=="dog1Cycle") {
			AIDog1.currentpointDog1++;
		}
		if (col.gameObject.tag == "dog2" || col.gameObject.tag=="dog2Cycle"){
			AIDog2.currentpointDog2++;
		} 
		if (col.gameObject.tag == "dog3" || col.gameObject.tag=="dog3Cycle") {
			AIDog3.currentpointDog3++;
		}
		if (col.gameObject.tag == "dog4" || col.gameObject.tag=="dog4Cycle") {
			AIDog4.currentpointDog4++;
		}
	}
}
