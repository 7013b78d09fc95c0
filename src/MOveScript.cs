/*
 * Shuttles the object between the start position recorded in Start and the target at one unit per
 * second, with point1 and point2 marking which leg is running.
 */
using UnityEngine;

public class MOveScript : MonoBehaviour {

    public GameObject target;
    public bool point1;
    public bool point2;
    Vector3 startPosition;
    

	// Use this for initialization
	void Start () {

        point1 = true;
        // Stored only once, so the return leg always heads back to where the object began.
        startPosition = transform.position;

    }
	
	// Update is called once per frame
	void Update () {

        if(point1)
        {
            Debug.Log("Point 1");
            gameObject.transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 1 * Time.deltaTime);
            // MoveTowards never overshoots, so this equality is met on arrival.
            if (transform.position == target.transform.position)
            {
                point1 = false;
                point2 = true;
            }
        }
        if (point2)
        {
            Debug.Log("Point 2");
            gameObject.transform.position = Vector3.MoveTowards(transform.position, startPosition , 1 * Time.deltaTime);
            if (transform.position == startPosition)
            {
                point1 = true;
                point2 = false;
            }
        }

    }
}
