/*
 * Spawns one random pickup at this position, in the three gameplay scenes only. On the Update
 * after that spawn, it decrements ActiveSpawner.totalPickupSpawners and destroys itself, so each
 * spawner yields a single pickup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PickUpSpawner : MonoBehaviour {

    public GameObject[] itemsToSpawn;
    Scene activeScene;
    public  static float pickup_initialTime;
    public static float pickup_repeatTime;
    int pickup;
	// Use this for initialization
	void Start ()
    {
        activeScene = SceneManager.GetActiveScene();
        // In any other scene no timer starts, pickup stays 0, and the spawner is never destroyed.
        if (activeScene.name == "GameplayRacing")
        {
            InvokeRepeating("spawner",0f, ActiveSpawner.PickupSpawner_RepeatTime); 
        }        
        if (activeScene.name == "GameplayHunting")
        {
            InvokeRepeating("spawner",  0f, ActiveSpawner.PickupSpawner_RepeatTime);  
        }
        if (activeScene.name == "GameplayHuntingRace")
        {
            InvokeRepeating("spawner", 0f, ActiveSpawner.PickupSpawner_RepeatTime); 
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(pickup == 1)
        {
            ActiveSpawner.totalPickupSpawners--;
            pickup = 0;
            Destroy(gameObject);
        }
		
	}

    void spawner()
    {
        //First generate random value
        Instantiate(itemsToSpawn[Mathf.FloorToInt(Random.Range(0, itemsToSpawn.Length))], transform.position, Quaternion.identity);
        pickup++;
    }

}
