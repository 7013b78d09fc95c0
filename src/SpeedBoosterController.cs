/*
 * Acts as a trigger pickup whose own tag picks the reward. A speedbooster sends SpeedBoosterMethod
 * and is destroyed at once. A cycle sends CycleSpeedBoosterMethod, spawns a short-lived particle
 * on the collector's particle holder, hides itself and is destroyed eight seconds later. Start
 * looks up the player and the four rival dog controllers once. OnTriggerEnter then maps the
 * collider's tag, walking or cycle form, to the matching controller before sending the message.
 * Colliders with any other tag, or a pickup with any other tag, do nothing.
 */
using UnityEngine;

public class SpeedBoosterController : MonoBehaviour
{
    public PlayerDogController playerDog;
    public AIDogsRunning AIDog1;
    public AIDogsRunning AIDog2;
    public AIDogsRunning AIDog3;
    public AIDogsRunning AIDog4;
    public GameObject PickupSound;
    public GameObject particle;
    public GameObject dog;

    // Use this for initialization
    void Start()
    {
        // These lookups run only once, in Start, so the PlayerController-tagged object and the
        // objects named AI1 to AI4 must already be in the scene, each carrying the expected
        // component, when the pickup starts.
        playerDog = GameObject.FindGameObjectWithTag("PlayerController").GetComponent<PlayerDogController>();

        AIDog1 = GameObject.Find("AI1").GetComponent<AIDogsRunning>();
        AIDog2 = GameObject.Find("AI2").GetComponent<AIDogsRunning>();
        AIDog3 = GameObject.Find("AI3").GetComponent<AIDogsRunning>();
        AIDog4 = GameObject.Find("AI4").GetComponent<AIDogsRunning>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The sound is a separate object destroyed after its clip length, so it plays out even though
    /// the pickup destroys itself straight after calling this. Nothing is spawned unless the Sound
    /// preference is 1.
    /// </summary>
    void PlayPickupSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1) {
            GameObject soundObject = Instantiate(PickupSound, transform.position, transform.rotation);
            Destroy(soundObject, soundObject.transform.GetComponent<AudioSource>().clip.length);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (this.gameObject.tag == "speedbooster")
        {
            // Each dog earns the same reward under both its walking and its cycle tag, so a dog
            // already on a bicycle can still collect a speed boost.
            if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
            {
                PlayPickupSound();
                playerDog.SendMessage("SpeedBoosterMethod");
                Destroy(this.gameObject);
            }
            else if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog1Cycle")
            {
                PlayPickupSound();
                AIDog1.SendMessage("SpeedBoosterMethod");
                Destroy(this.gameObject);
            }
            else if (col.gameObject.tag == "dog2" || col.gameObject.tag == "dog2Cycle")
            {
                PlayPickupSound();
                AIDog2.SendMessage("SpeedBoosterMethod");
                Destroy(this.gameObject);
            }
            else if (col.gameObject.tag == "dog3" || col.gameObject.tag == "dog3Cycle")
            {
                PlayPickupSound();
                AIDog3.SendMessage("SpeedBoosterMethod");
                Destroy(this.gameObject);
            }
            else if (col.gameObject.tag == "dog4" ||col.gameObject.tag == "dog4Cycle")
            {
                PlayPickupSound();
                AIDog4.SendMessage("SpeedBoosterMethod");
                Destroy(this.gameObject);
            }
        }
        else if (this.gameObject.tag == "cycle")
        {
            if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
            {
                // dog is pointed at the collector's particle holder, found by tag, before
                // InstantiateParticle reads it, so this assignment must come first.
                dog = GameObject.FindGameObjectWithTag("Particle");
                InstantiateParticle();
                PlayPickupSound();
                playerDog.SendMessage("CycleSpeedBoosterMethod");
                // Deactivating hides the pickup and stops it from triggering again straight away,
                // while the object itself is only destroyed eight seconds later.
                this.gameObject.SetActive(false);

                Destroy(this.gameObject,8);
            }
            else if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog1Cycle")
            {
                dog = GameObject.FindGameObjectWithTag("AIDog1Particle");
                InstantiateParticle();
                PlayPickupSound();
                AIDog1.SendMessage("CycleSpeedBoosterMethod");
                this.gameObject.SetActive(false);

                Destroy(this.gameObject, 8);
            }
            else if (col.gameObject.tag == "dog2" || col.gameObject.tag == "dog2Cycle")
            {
                dog = GameObject.FindGameObjectWithTag("AIDog2Particle");
                InstantiateParticle();
                PlayPickupSound();
                AIDog2.SendMessage("CycleSpeedBoosterMethod");
                this.gameObject.SetActive(false);

                Destroy(this.gameObject, 8);
            }
            else if (col.gameObject.tag == "dog3" || col.gameObject.tag == "dog3Cycle")
            {
                dog = GameObject.FindGameObjectWithTag("AIDog3Particle");
                InstantiateParticle();
                PlayPickupSound();
                AIDog3.SendMessage("CycleSpeedBoosterMethod");
                this.gameObject.SetActive(false);

                Destroy(this.gameObject, 8);
            }
            else if (col.gameObject.tag == "dog4" || col.gameObject.tag == "dog4Cycle")
            {
                dog = GameObject.FindGameObjectWithTag("AIDog4Particle");
                InstantiateParticle();
                PlayPickupSound();
                AIDog4.SendMessage("CycleSpeedBoosterMethod");
                this.gameObject.SetActive(false);

                Destroy(this.gameObject, 8);
            }
        }
    }

    /// <summary>
    /// The particle is parented to the holder stored in dog so that it moves with that dog, and it
    /// is removed after two seconds. The caller must set dog first.
    /// </summary>
    public void InstantiateParticle()
    {
        GameObject particleObject = Instantiate(particle, dog.transform.position, Quaternion.identity);
        particleObject.transform.SetParent(dog.transform);
        Destroy(particleObject, 2);
    }
}
