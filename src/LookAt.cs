/*
 * Every frame, finds the object tagged Player and turns this transform to face it, doing nothing
 * while no such object exists.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public GameObject player;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        if (player)
        {
            transform.LookAt(player.transform);
        }

    }
}
