/*
 * Serializable settings for one bendable bone chain from firstTransform to lastTransform: angle
 * limits and responsiveness are set in the Inspector, and per-frame state sits in internal fields.
 */
using UnityEngine;

[System.Serializable]
public class BendingSegment{
	public Transform firstTransform;
	public Transform lastTransform;
	public float thresholdAngleDifference;

	internal float angleH;
	internal float angleV;
	internal Vector3 dirUp;
	internal Vector3 referenceLookDir;
	internal Vector3 referenceUpDir;
	internal int chainLength;
	internal Quaternion[] origRotations;

	public float bendingMultiplier = 0.6f;
	public float maxAngleDifference = 30f;
	public float maxBendingAngle = 80f;
	public float responsiveness = 5f;

}
