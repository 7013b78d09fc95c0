/*
 * At startup switches on one opponent dog in each of four arrays, all at the same random slot, and
 * keeps that slot in static fields.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;


public class ActiveAIDogs : MonoBehaviour 
{

	public GameObject[] AIDog1;
	public GameObject[] AIDog2;
	public GameObject[] AIDog3;
	public GameObject[] AIDog4;

	public static int index1;
	public static int index2;
	public static int index3;
	public static int index4;


	void Awake(){



	}

	void Start ()
	{
		// The range comes from AIDog1 alone, so the other arrays need at least as many entries.
		int index = Random.Range (0,AIDog1.Length);
		index4 = index;
		index3 = index;
		index2 = index;
		index1 = index;

		AIDog1[index1].SetActive (true);
		AIDog2[index2].SetActive (true); 
		AIDog3[index3].SetActive (true); 
		AIDog4[index4].SetActive (true);
 
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
