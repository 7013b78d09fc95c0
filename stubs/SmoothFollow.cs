// Stand-in of Unity Standard Assets' SmoothFollow camera script: after each frame's movement keeps
// its camera at a distance behind and above the target, looking at it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 4f;
		public float height = 2f;

		void LateUpdate()
		{
			if (!target) return;
			transform.position = target.position - target.forward * distance + Vector3.up * height;
			transform.LookAt(target);
		}
	}
}
