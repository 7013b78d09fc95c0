/*
 * Each frame, turns the arrow horizontally toward a target chosen by scene and PlayerPrefs flags.
 * In racing it points at the FinishPoint object. In hunting it points at the Enemy. In the hunting
 * race it points at the finish once a rabbit-hunt flag is set, green for the player and red for
 * the AI. The arrow destroys itself on GameOver, and in other scenes once either rabbit-hunt flag
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class DirectionalArrow : MonoBehaviour {
	public Transform target1,target2;
	public MeshRenderer arrow;
	private Scene activeScene;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		activeScene = SceneManager.GetActiveScene();
		// Targets are looked up again every frame, so objects spawned later are still found.
		target1 = GameObject.FindGameObjectWithTag ("Enemy").transform;
		if (activeScene .name!="GameplayHunting") {
			target2 = GameObject.FindGameObjectWithTag ("FinishPoint").transform;
		}
		if (activeScene.name=="GameplayHuntingRace") {
			if (PlayerPrefs.GetInt ("RabbitHuntPlayerDog") == 1) {
				arrow.material.color = Color.green;
				Vector3 targetPos = target2.transform.position;
				// Flattening the height keeps the arrow level. For example, a target at (10,5,0)
				// with the arrow at y=1 is aimed at as (10,1,0).
				targetPos.y = this.transform.position.y;
				transform.LookAt (targetPos);
			} else if (PlayerPrefs.GetInt ("RabbitHuntAIDog") == 1) {
				arrow.material.color = Color.red;
				Vector3 targetPos = target2.transform.position;
				targetPos.y = this.transform.position.y;
				transform.LookAt (targetPos);
			} else {
				// With neither flag set, it chases the Enemy and keeps its current color.
				Vector3 targetPos = target1.transform.position;
				targetPos.y = this.transform.position.y;
				transform.LookAt (targetPos);
			}
		} else if (activeScene.name=="GameplayRacing") {
			arrow.material.color = Color.green;
			Vector3 targetPos = target2.transform.position;
			targetPos.y = this.transform.position.y;
			transform.LookAt(targetPos);
		} else {
			arrow.material.color = Color.green;
			Vector3 targetPos = target1.transform.position;
			targetPos.y = this.transform.position.y;
			transform.LookAt(targetPos);
			if(PlayerPrefs.GetInt("RabbitHuntPlayerDog")==1|| PlayerPrefs.GetInt("RabbitHuntAIDog")==1)
			{
				Destroy (this.gameObject);
			}
		}
		// This is checked after aiming, so the arrow still turns on its final frame.
		if (PlayerPrefs.GetInt ("GameOver") == 1) {
			Destroy (this.gameObject);
		}
	}
}
