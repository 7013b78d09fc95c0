/*
 * Moves this trigger back and forth between point2 and point1, starting two seconds after the
 * scene begins, unless the object is named PerfectJump. When an AI dog's collider enters, it sends
 * JumpNow to the matching AI object. The dogs are looked up by name in Start.
 */
using UnityEngine;

public class AIDogsJumpIndicator : MonoBehaviour {

	public GameObject dog1,dog2,dog3,dog4,point1,point2;
	private bool firstpoint,secondpoint ;
	private float colliderspeed,delaytime;

	// Use this for initialization
	void Start () {
		delaytime = 0;
		firstpoint= true;
		// These name lookups replace any references set in the inspector, and OnTriggerEnter
		// relies on them.
		dog1 = GameObject.Find ("AI1");
		dog2 = GameObject.Find ("AI2");
		dog3 = GameObject.Find ("AI3");
		dog4 = GameObject.Find ("AI4");
	}

	// Update is called once per frame
	void Update () {
		// An object named PerfectJump never moves, so it acts as a fixed jump trigger.
		if (this.gameObject.name != "PerfectJump") {
			delaytime += Time.deltaTime;
			// The speed is re-rolled every frame between 2 and 4 units per second, so the
			// trigger's pace varies from frame to frame.
			colliderspeed = Random.Range (2f, 4f);
			if (delaytime >= 2) {
				if (firstpoint) {
					transform.position = Vector3.MoveTowards (transform.position, point2.transform.position, colliderspeed * Time.deltaTime);
					// Exact equality works because MoveTowards returns the target itself once the
					// remaining distance fits in one step.
					if (transform.position == point2.transform.position) {
						secondpoint = true;	
						firstpoint = false;
					}
				} else if (secondpoint) {
					transform.position = Vector3.MoveTowards (transform.position, point1.transform.position, colliderspeed * Time.deltaTime);
					if (transform.position == point1.transform.position) {
						firstpoint = true;
						secondpoint = false;;
					}
				}
			}
		}
	}
	void OnTriggerEnter(Collider dog)
	{
		if(dog.gameObject.tag=="dog1")
		{
			dog1.SendMessage ("JumpNow");
		}
		else if(dog.gameObject.tag=="dog2")
		{
			dog2.SendMessage ("JumpNow");
		}
		else if(dog.gameObject.tag=="dog3")
		{
			dog3.SendMessage ("JumpNow");
		}
		else if(dog.gameObject.tag=="dog4")
		{
			dog4.SendMessage ("JumpNow");
		}
	}
}
