/*
 * A pickup that reports itself to the scene's gameplay controller when the player's dog touches
 * it, and disappears when an AI dog touches it. Start finds the controller by object name for the
 * active scene. OnTriggerEnter then sends PickupMethod with this object's tag, so the tag tells
 * the controller which pickup was taken.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class BoneScript : MonoBehaviour
{
    public RacingGameplayController playerdogRacing;
    public HuntingGameplayController playerdogHunting;

    public GameObject PickupSound, coinParticle;
    Scene activeScene;


    /// <summary>
    /// GameplayHuntingRace uses the HuntingGameplayController type under a differently named
    /// object. Each scene fills only one of the two controller fields.
    /// </summary>
    void Start()
    {
        activeScene = SceneManager.GetActiveScene();
        if (activeScene.name == "GameplayRacing")
        {
            playerdogRacing = GameObject.Find("RacingGameplayController").GetComponent<RacingGameplayController>();
        }
        if (activeScene.name == "GameplayHunting")
        {
            playerdogHunting = GameObject.Find("HuntingGameplayController").GetComponent<HuntingGameplayController>();
        }
        else if (activeScene.name == "GameplayHuntingRace")
        {
            playerdogHunting = GameObject.Find("HuntingRaceGameplayController").GetComponent<HuntingGameplayController>();
        }
    }

    void Update()
    {
    }
    void PlayPickupSound()
    {
        // The sound object is spawned only when the Sound preference is 1 and is destroyed when
        // its clip ends.
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject temp = Instantiate(PickupSound, this.transform.position, this.transform.rotation);
            Destroy(temp, temp.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        // The player's dog, on foot or on the cycle, collects the pickup. Destroy takes effect at
        // the end of the frame, so the particle below still spawns at this position. In other
        // scenes the sound and particle play but the bone stays.
        if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
        {
            PlayPickupSound();
            if (activeScene.name == "GameplayRacing")
            {
                playerdogRacing.SendMessage("PickupMethod", gameObject.tag);
                Destroy(this.gameObject);
            }
            else if (activeScene.name == "GameplayHunting")
            {
                playerdogHunting.SendMessage("PickupMethod", gameObject.tag);
                Destroy(this.gameObject);
            }
            else if (activeScene.name == "GameplayHuntingRace")
            {
                playerdogHunting.SendMessage("PickupMethod", gameObject.tag);
                Destroy(this.gameObject);
            }


            Instantiate(coinParticle, this.transform.position, this.transform.rotation);
        }
        else if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog2" || col.gameObject.tag == "dog3" || col.gameObject.tag == "dog4")
        {
            // AI dogs on foot or on the cycle just consume the pickup with a particle, with no
            // controller call.
            Instantiate(coinParticle, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
        else if (col.gameObject.tag == "dog1Cycle" || col.gameObject.tag == "dog2Cycle" || col.gameObject.tag == "dog3Cycle" || col.gameObject.tag == "dog4Cycle")
        {
            Instantiate(coinParticle, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
    }
}
