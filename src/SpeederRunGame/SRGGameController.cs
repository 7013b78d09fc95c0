/*
 * Drives the player's rig, the object that holds PlayerDogController and carries the dog models. Once
 * the dog is told to run it moves forward at moveSpeed units a second; with the tilt controller the
 * sideways tilt, scaled by the saved sensitivity, turns it. The gameplay scripts set moveSpeed, and
 * tempSpeed holds the dog's own speed for PlayerDogController.resetSpeed.
 */
using UnityEngine;

namespace SpeederRunGame
{
public class SRGGameController : MonoBehaviour {

	public static float moveSpeed;
	public static float tempSpeed;

	// Degrees a second at full sideways tilt and a sensitivity of 1.
	public float turnSpeed = 90f;

	PlayerDogController player;

	void Start () {
		player = GetComponent<PlayerDogController> ();
	}

	void Update () {
		if (!player.runNow)
			return;

		transform.position += transform.forward * moveSpeed * Time.deltaTime;

		if (PlayerPrefs.GetString ("Controller") == "tilt") {
			transform.Rotate (0f, Input.acceleration.x * PlayerPrefs.GetFloat ("Senstivity") * turnSpeed * Time.deltaTime, 0f);
		}
	}
}
}
