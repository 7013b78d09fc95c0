// Stand-in of UnityEngine.UI: Text, Image, Button, Slider and Toggle hold their values. A toggle or
// slider that changes calls its listeners, as the inspector's On Value Changed does; Click and Drag
// are the host's taps.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class ValueChanged<T>
	{
		readonly List<Action<T>> listeners = new List<Action<T>>();
		public void AddListener(Action<T> call) => listeners.Add(call);
		public void Invoke(T value) { foreach (var l in listeners.ToArray()) l(value); }
	}

	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { }

	public class Selectable : MonoBehaviour { public bool interactable = true; }
	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		bool on;
		[NonSerialized] public ValueChanged<bool> onValueChanged = new ValueChanged<bool>();
		public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
		void Click() { if (interactable) isOn = !isOn; }
	}

	public class Slider : Selectable
	{
		float current;
		public float minValue = 0f, maxValue = 1f;
		[NonSerialized] public ValueChanged<float> onValueChanged = new ValueChanged<float>();
		public float value
		{
			get => current;
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == current) return; current = v; onValueChanged.Invoke(v); }
		}
		void Drag(float to) { if (interactable) value = to; }
	}
}
