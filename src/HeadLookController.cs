/*
 * Turns bone chains, such as a dog's neck and head, toward target after each frame's animation. Each
 * BendingSegment bends from firstTransform to lastTransform: the look angles, sideways and up, are
 * scaled by bendingMultiplier, kept within maxAngleDifference of the full look and within
 * maxBendingAngle, ignored while they move less than thresholdAngleDifference, and eased by
 * responsiveness. Each NonAffectedJoints joint then gets back its own rotation by its effect.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
public class HeadLookController : MonoBehaviour {

	public Transform rootNode;
	public BendingSegment[] segments;
	public NonAffectedJoints[] nonAffectedJoints;
	public Vector3 target;

	List<Transform>[] chains;

	void Start () {
		chains = new List<Transform>[segments.Length];
		for (int i = 0; i < segments.Length; i++) {
			BendingSegment segment = segments [i];
			List<Transform> chain = new List<Transform> ();
			for (Transform t = segment.lastTransform; t != segment.firstTransform.parent; t = t.parent)
				chain.Insert (0, t);
			chains [i] = chain;
			segment.chainLength = chain.Count;
			segment.origRotations = new Quaternion[chain.Count];
			for (int j = 0; j < chain.Count; j++)
				segment.origRotations [j] = chain [j].localRotation;
			Quaternion parentInverse = Quaternion.Inverse (segment.firstTransform.parent.rotation);
			segment.referenceLookDir = parentInverse * rootNode.forward;
			segment.referenceUpDir = parentInverse * rootNode.up;
			segment.angleH = 0f;
			segment.angleV = 0f;
		}
	}

	void LateUpdate () {
		if (Time.deltaTime == 0f)
			return;

		Quaternion[] own = new Quaternion[nonAffectedJoints.Length];
		for (int i = 0; i < nonAffectedJoints.Length; i++)
			own [i] = nonAffectedJoints [i].joint.rotation;

		for (int i = 0; i < segments.Length; i++) {
			BendingSegment segment = segments [i];
			List<Transform> chain = chains [i];
			// Nothing animates the bones here, so the pose starts each frame from the one they had.
			for (int j = 0; j < chain.Count; j++)
				chain [j].localRotation = segment.origRotations [j];

			Quaternion parentRotation = segment.firstTransform.parent.rotation;
			Vector3 lookDir = Quaternion.Inverse (parentRotation) * (target - segment.lastTransform.position);
			Vector3 up = segment.referenceUpDir.normalized;
			Vector3 right = Vector3.Cross (up, segment.referenceLookDir).normalized;
			Vector3 level = lookDir - up * Vector3.Dot (lookDir, up);
			float fullH = Vector3.Angle (segment.referenceLookDir, level) * Mathf.Sign (Vector3.Dot (right, level));
			float fullV = 90f - Vector3.Angle (up, lookDir);

			float goalH = Limit (fullH, segment);
			float goalV = Limit (fullV, segment);
			if (Mathf.Abs (goalH - segment.angleH) > segment.thresholdAngleDifference)
				segment.angleH = Mathf.Lerp (segment.angleH, goalH, segment.responsiveness * Time.deltaTime);
			if (Mathf.Abs (goalV - segment.angleV) > segment.thresholdAngleDifference)
				segment.angleV = Mathf.Lerp (segment.angleV, goalV, segment.responsiveness * Time.deltaTime);

			Quaternion bend = Quaternion.AngleAxis (segment.angleH, up) * Quaternion.AngleAxis (-segment.angleV, right);
			Quaternion worldBend = parentRotation * bend * Quaternion.Inverse (parentRotation);
			Quaternion step = Quaternion.Slerp (Quaternion.identity, worldBend, 1f / segment.chainLength);
			segment.dirUp = worldBend * (parentRotation * up);
			for (int j = 0; j < chain.Count; j++)
				chain [j].rotation = step * chain [j].rotation;
		}

		for (int i = 0; i < nonAffectedJoints.Length; i++) {
			Transform joint = nonAffectedJoints [i].joint;
			joint.rotation = Quaternion.Slerp (joint.rotation, own [i], nonAffectedJoints [i].effect);
		}
	}

	static float Limit (float angle, BendingSegment segment) {
		float bent = Mathf.Clamp (angle * segment.bendingMultiplier, angle - segment.maxAngleDifference, angle + segment.maxAngleDifference);
		return Mathf.Clamp (bent, -segment.maxBendingAngle, segment.maxBendingAngle);
	}
}
}
