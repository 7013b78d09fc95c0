// Stand-in of UnityEngine.UI: Text, Image, Button, Slider, Toggle and ToggleGroup hold their values. A toggle or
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

	// Turning one toggle of a group on turns the others off; a tap does not turn off the one that is on.
	public class ToggleGroup : MonoBehaviour { internal readonly List<Toggle> toggles = new List<Toggle>(); }

	public class Toggle : Selectable
	{
		bool on;
		ToggleGroup inGroup;
		[NonSerialized] public ValueChanged<bool> onValueChanged = new ValueChanged<bool>();
		public ToggleGroup group { get => inGroup; set { inGroup = value; value.toggles.Add(this); } }
		public bool isOn
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (on && group != null) foreach (var t in group.toggles) if (t != this) t.isOn = false;
				onValueChanged.Invoke(value);
			}
		}
		void Click() { if (interactable && !(on && group != null)) isOn = !isOn; }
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
