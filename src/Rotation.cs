/*
 * Spins each object two degrees a frame about the Y axis unless it is tagged speedbooster, and
 * destroys it after sixty seconds.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {

        InvokeRepeating("DestroyObject", 60f, 60f);
    }
	
	// Update is called once per frame
	void Update () {

        if(gameObject.tag != "speedbooster")
              transform.Rotate (0f,2f, 0f);

    }
  void DestroyObject(){
    Destroy(gameObject);
  }
}
