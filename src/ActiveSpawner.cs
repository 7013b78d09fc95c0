/*
 * Rotates which of five spawn points is active: a repeating timer enables the one at a randomly
 * chosen index and disables the rest. The object's name, CoinSpawner or PickUpSpawner, picks the
 * timings and counter it uses. Static counters track live spawners, and when one reaches zero all
 * five are rebuilt from prefabs at the backup positions. The static timing fields must be set
 * before Start runs.
 */
using UnityEngine;

public class ActiveSpawner : MonoBehaviour 
{

	public GameObject[] Spawner;

	public GameObject[] spawnerPrefebs;
	public Transform[] SpawnerBackups;
	/// <summary>
	/// Shared by every instance; CoinSpawner lowers it by one when it destroys itself.
	/// </summary>
	public static float totalCoinSpawners = 0f;
	public static float totalPickupSpawners = 0f;

	public static float CoinSpawner_initialTime;
	public static float CoinSpawner_RepeatTime;
	public static float PickupSpawner_initialTime;
	public static float PickupSpawner_RepeatTime;

	int index;

	// Use this for initialization
	void Start () 
	{
		if (this.gameObject.name == "CoinSpawner") 
		{
			totalCoinSpawners = 5;
			InvokeRepeating("Active",CoinSpawner_initialTime,CoinSpawner_RepeatTime);
		}
		if (this.gameObject.name == "PickUpSpawner") 
		{
			totalPickupSpawners = 5;
			InvokeRepeating("Active",PickupSpawner_initialTime,PickupSpawner_RepeatTime);

		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Redrawn every frame, so Active uses whichever index the latest frame picked.
		index = Random.Range (0, Spawner.Length);

	

		// Runs only when the counter is exactly zero; the loop assumes five entries in
		// spawnerPrefebs, SpawnerBackups and Spawner.
		if (this.gameObject.name == "CoinSpawner" && totalCoinSpawners == 0 && totalCoinSpawners <= 4)
		{
			for (int i = 0; i <= 4; i++)
			{
				GameObject obj = Instantiate (spawnerPrefebs[i], SpawnerBackups[i].position, Quaternion.identity);
				obj.transform.SetParent (this.gameObject.transform);
				Spawner [i] = obj;
				totalCoinSpawners += 1;
			}
		}

		if (this.gameObject.name == "PickUpSpawner" && totalPickupSpawners == 0 && totalPickupSpawners <= 4)
		{
			for (int i = 0; i <= 4; i++)
			{
				GameObject obj = Instantiate (spawnerPrefebs[i], SpawnerBackups[i].position, Quaternion.identity);
				obj.transform.SetParent (this.gameObject.transform);
				Spawner [i] = obj;
				totalPickupSpawners += 1;
			}
		}

	}

	void  Active ()
	{
	
		for (int i = 0; i < Spawner.Length; i++)
		{
			// Destroyed entries test false and are skipped, so a pick that lands on one leaves no
			// spawner active.
			if (i == index && Spawner [i]) 
			{
				Spawner [i].SetActive (true);
			}
			else if (Spawner [i]) 
			{
				Spawner [i].SetActive (false);
			}
		}
	}
}
