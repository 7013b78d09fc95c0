/*
 * Gives the fourth dog the same slip-on-hit reaction, responding to the other dogs' and the
 * player's tags. While slipping, the agent speed is 1; it is restored from tempSpeed after one
 * unscaled second, and hits stay ignored for two seconds after that.
 */
using System.Collections;
using UnityEngine;

public class Dog4Hitted : MonoBehaviour {

	/// <summary>
	/// Shared by all Dog4Hitted instances; it is true only while the slip lasts.
	/// </summary>
	public static bool hitted;
	public GameObject hitsound;
	bool once;
	
	// Use this for initialization
	void Start () {
		hitted = false;
		once = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (once == false) {
			if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog2" || col.gameObject.tag == "dog3" || col.gameObject.tag == "dog1Cycle" || col.gameObject.tag == "dog2Cycle" || col.gameObject.tag == "dog3Cycle" || col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog") {
				if (this.gameObject.transform.position.z < col.gameObject.transform.position.z) {
					if (PlayerPrefs.GetInt ("Sound") == 1) {
						var s = Instantiate (hitsound, transform.position, transform.rotation);
						Destroy (s, s.transform.GetComponentInParent<AudioSource>().clip.length);
					}
					gameObject.GetComponentInParent<Animator>().SetBool ("slip", true);
					gameObject.GetComponentInParent<AIDogsRunning>().agent.speed = 1f;
					StartCoroutine (wait ());
					hitted = true;
					once = true;
				}
			}
		}
	}

	IEnumerator wait()
	{
		// The real-time wait keeps the slip at one second whatever Time.timeScale is, even zero.
		yield return new WaitForSecondsRealtime (1f);
		gameObject.GetComponentInParent<Animator>().SetBool ("slip", false);
		// tempSpeed is read fresh here, so the speed restored is its value at recovery time, not
		// at the hit.
		gameObject.GetComponentInParent<AIDogsRunning>().agent.speed = gameObject.GetComponentInParent<AIDogsRunning>().tempSpeed;
		hitted = false;
		// once stays true until this fires, so further hits are ignored for three seconds from the
		// first one.
		Invoke ("ResetHitValue", 2f);
	}

	void ResetHitValue()
	{
		once = false;
	}
}
