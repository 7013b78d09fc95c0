// Stand-in of the SWS asset's splineMove (a mover along a drawn path): here the path is straight
// ahead, along the object's forward, walked at speed while the component is enabled.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed = 5f;

		public void ChangeSpeed(float value) => speed = value;

		void Update() => transform.position += transform.forward * speed * Time.deltaTime;
	}
}
