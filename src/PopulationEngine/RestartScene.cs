/*
 * Restart reloads the current scene by build index; static fields such as the spawner counters
 * keep their values across the reload.
 */
using UnityEngine;

namespace PopulationEngine
{
public class RestartScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Restart ()
	{




		Application.LoadLevel (Application.loadedLevel);

	}

}
}
