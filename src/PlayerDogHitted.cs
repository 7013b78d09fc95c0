/*
 * Reacts when this collider runs into an AI dog that is ahead of it on the z axis: it marks the
 * player as hit, cancels fast running, plays an optional hit sound, starts the slip animation and
 * cuts the shared move speed to 1.5. The wait coroutine undoes this after one second and restores
 * the speed from PlayerPrefs, then ResetHitValue re-arms the hit check two seconds later. Entering
 * and leaving wall triggers is passed to the player controller separately.
 */
using System.Collections;
using System.Collections.Generic;
using SpeederRunGame;
using UnityEngine;

public class PlayerDogHitted : MonoBehaviour
{
    public GameObject hitsound;
    public PlayerDogController player;

    bool once;
    bool hittedToWall;

    void Start()
    {
        // Needs an object tagged PlayerController that carries a PlayerDogController.
        player = GameObject.FindGameObjectWithTag("PlayerController").GetComponent<PlayerDogController>();
    }


    void Update()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        // Set to true on a hit and cleared by ResetHitValue, so about three seconds (1 s slip plus
        // 2 s Invoke) pass before another hit counts.
        if (once == false)
        {

                if (col.gameObject.tag == "dog2" || col.gameObject.tag == "dog3" || col.gameObject.tag == "dog4" || col.gameObject.tag == "dog1" || col.gameObject.tag == "dog1Cycle" || col.gameObject.tag == "dog2Cycle" || col.gameObject.tag == "dog3Cycle" || col.gameObject.tag == "dog4Cycle")
                {
                    // A hit counts only when the other dog's z is greater than this object's z.
                    if (this.gameObject.transform.position.z < col.gameObject.transform.position.z)
                    {
                        player.HittedDog = true;

                        if (player.runfast)
                        {
                            player.runfast = false;
                        }

                        if (PlayerPrefs.GetInt("Sound") == 1)
                        {
                            GameObject s = Instantiate(hitsound, transform.position, transform.rotation);
                            // The spawned sound object is removed once its clip has played.
                            Destroy(s, s.transform.GetComponent<AudioSource>().clip.length);
                        }

                        gameObject.GetComponentInParent<Animator>().SetBool("slip", true);

                        // Static and shared, so this slows movement for all code that reads it,
                        // not just this object.
                        SRGGameController.moveSpeed = 1.5f;

                        StartCoroutine(wait());

                        once = true;

                    }
                }
            


        }

        // Outside the once guard, so wall contacts are still reported while a slip is in progress.
        if (col.gameObject.tag == "wall")
        {
            {
                player.DogHittedToWall();
            }
        }



    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "wall")
        {
            {
                player.DogNotHittedToWall();
            }
        }


    }


    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);

        player.HittedDog = false;
        this.gameObject.GetComponentInParent<Animator>().SetBool("slip", false);

        SRGGameController.moveSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");

        Invoke("ResetHitValue", 2.0f);



    }



    void ResetHitValue()
    {
        once = false;

    }
}
