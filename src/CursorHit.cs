/*
 * Each frame places this object above the point the mouse ray hits, at a height set by the arrow
 * keys, and hands that position to the head-look controller.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;



public class CursorHit : MonoBehaviour 
{
	public HeadLookController headLook;
	float offset = 1.5f;

	void LateUpdate () 
	{


		if (Input.GetKey(KeyCode.UpArrow))
		{
			offset = offset + Time.deltaTime;
		}

		if (Input.GetKey(KeyCode.DownArrow))
		{
			offset = offset - Time.deltaTime;
		}

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit rayhit;
		if (Physics.Raycast (ray, out rayhit)) 
		{
			transform.position = rayhit.point + offset * Vector3.up;
		}
		headLook.target = transform.position;

	}
}
