/*
 * In the three gameplay scenes, drops a random item at its position every 0.3 seconds; after five
 * drops it lowers ActiveSpawner's coin counter and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CoinSpawner : MonoBehaviour 
{

	bool SpawnNow = false;
	public GameObject[] itemsToSpawn;

	bool once = false;
	float time_ = 0;
	int coins = 0;
	Scene activeScene;
	// Use this for initialization
	void Start () 
	{
		activeScene = SceneManager.GetActiveScene ();

		if (activeScene.name == "GameplayRacing") 
		{
			InvokeRepeating ("spawner", 0, 0.3f);
		} 

		if (activeScene.name == "GameplayHunting") 
		{
			InvokeRepeating ("spawner", 0, 0.3f);
		} 


		if (activeScene.name == "GameplayHuntingRace") 
		{

				InvokeRepeating ("spawner", 0, 0.3f);
		} 
	}

	void Update()
	{
	

		if (coins == 5) 
		{
			ActiveSpawner.totalCoinSpawners -= 1;
			Destroy (this.gameObject);
		}
	}

	void spawner()
	{
		// The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 is
		// picked.
		Instantiate (itemsToSpawn [Mathf.FloorToInt(Random.Range (0, itemsToSpawn.Length))], transform.position, Quaternion.identity);
		coins += 1;
	}
}
