/*
 * Dog 2's slip trigger. When another dog or the player's dog enters with a greater z, it plays the
 * hit sound, sets slip and drops the parent agent to speed 1. After one real-time second it
 * restores tempSpeed. once then blocks repeat hits for two more seconds, and the static hitted is
 * true during the slip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dog2Hitted : MonoBehaviour {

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
        if (once == false)
        {
            // Excludes dog 2's own tags, dog2 and dog2Cycle.
            if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog3" || col.gameObject.tag == "dog4" || col.gameObject.tag == "dog1Cycle" || col.gameObject.tag == "dog4Cycle" || col.gameObject.tag == "dog3Cycle" || col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
            {
                // For example, this trigger at z 5 and the other dog at z 6 counts; the reverse
                // does not.
                if (this.gameObject.transform.position.z < col.gameObject.transform.position.z)
                {
                    if (PlayerPrefs.GetInt("Sound") == 1)
                    {
                        GameObject sound = Instantiate(hitsound, this.transform.position, this.transform.rotation);
                        Destroy(sound, sound.transform.GetComponentInParent<AudioSource>().clip.length);
                    }

                    this.gameObject.GetComponentInParent<Animator>().SetBool("slip", true);
                    this.gameObject.GetComponentInParent<AIDogsRunning>().agent.speed = 1;

                    StartCoroutine(wait());
                    hitted = true;
                    once = true;
                }
            }
        }
    }
    IEnumerator wait()
    {
        // Unscaled time, so a change to Time.timeScale does not stretch the slip.
        yield return new WaitForSecondsRealtime(1f);
        this.gameObject.GetComponentInParent<Animator>().SetBool("slip", false);
        this.gameObject.GetComponentInParent<AIDogsRunning>().agent.speed = this.gameObject.GetComponentInParent<AIDogsRunning>().tempSpeed;
        hitted = false;
        Invoke("ResetHitValue", 2);
    }
    void ResetHitValue()
    {
        once = false;
    }
}
