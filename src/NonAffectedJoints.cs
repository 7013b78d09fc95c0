/*
 * Serializable pairing of a joint transform with a float effect weight.
 */
using UnityEngine;

[System.Serializable]
public class NonAffectedJoints{
	public Transform joint;
	public float effect;

}
