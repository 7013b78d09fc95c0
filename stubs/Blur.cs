// Stand-in of Unity Standard Assets' Blur image effect: a camera effect switched by enabled; nothing
// is drawn here.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Blur : MonoBehaviour { }
}
