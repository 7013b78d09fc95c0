/*
 * Rewards the player dog for passing through this trigger. One second later, if
 * HitHurdle.doghitted is false, it shows a Perfect popup for two seconds, plays the perfect sound
 * and adds ten points to both the racing and the hunting score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDogPerfectJump : MonoBehaviour {

    public GameObject PerfectPopup;
    public GameObject PerfectSound;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "PlayerDog")
		{
            Invoke("PerfectJumpScore", 1f);
            Debug.Log("Perfect Jump");
        }

    }
    void PerfectJumpScore()
    {
        if (!HitHurdle.doghitted)
        {

            // The popup takes PopUpCanvas's position and rotation and is then parented to
            // VR_Canvas, so both objects must exist.
            GameObject popUplBox = Instantiate(PerfectPopup, GameObject.Find("PopUpCanvas").transform.position, GameObject.Find("PopUpCanvas").transform.rotation);
            popUplBox.transform.SetParent(GameObject.Find("VR_Canvas").transform);
            Destroy(popUplBox, 2f);

            // play sound here of perfect jump
            GameObject soundObject = Instantiate(PerfectSound, transform.position, transform.rotation);
            Destroy(soundObject, soundObject.GetComponent<AudioSource>().clip.length);

            StartCoroutine(IncreaseScore());

        }
    }

    IEnumerator IncreaseScore()
    {
        // Adds one point per step across ten short waits, so the score climbs gradually; each wait
        // lasts at least one frame.
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.0075f);
            RacingGameplayController.score = RacingGameplayController.score + 1;
            HuntingGameplayController.score = HuntingGameplayController.score + 1;
        }
    }
}
