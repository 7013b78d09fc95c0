/*
 * Spawns a random hurdle from itemsToSpawn at this object's position and rotation on a timer. The
 * timer's delay and interval come from static fields that are read in Start, so they must be set
 * before Start runs. Setting spawn to false pauses spawning without cancelling the timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HurdlesSpawner : MonoBehaviour {

    public GameObject[] itemsToSpawn;

    public static float HurdlesSpawnerInitialTime;
    public static float HurdlesSpawnerRepeatTime;
    public bool spawn;
    Scene activeScene;

    // Use this for initialization
    void Start ()
    {
        activeScene = SceneManager.GetActiveScene();
        spawn = true;

        InvokeRepeating("HurdleSpawner", HurdlesSpawnerInitialTime, HurdlesSpawnerRepeatTime);

    }

    // Update is called once per frame
    void Update ()
    {


    }

    void HurdleSpawner()
    {
        if (spawn)
        {
            // Only in the GameplayHunting scene are spawned hurdles destroyed after sixty seconds;
            // in other scenes they remain.
            if (activeScene.name == "GameplayHunting")
            {
                GameObject item = Instantiate(itemsToSpawn[Mathf.FloorToInt(Random.Range(0, itemsToSpawn.Length))], gameObject.transform.position, gameObject.transform.rotation);
                Destroy(item, 60);
            }
            else
            {
                Instantiate(itemsToSpawn[Mathf.FloorToInt(Random.Range(0, itemsToSpawn.Length))], gameObject.transform.position, gameObject.transform.rotation);
            }
        }
    }
}
