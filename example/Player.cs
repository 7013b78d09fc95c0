// The player's side of the host: turns typed lines into taps, waits and input, and tells what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>A new run: clears the engine, registers the scenes and loads scene 0.</summary>
	public static void Start()
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadScene(0);
	}

	public static List<string> Do(string line)
	{
		var output = new List<string>();
		// The line is split on spaces with empty entries dropped, so "wait   2" gives the two
		// words "wait" and "2", and leading or trailing blanks change nothing.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines whose first word starts with # are comments: they do nothing and
		// print nothing.
		if (w.Length == 0 || w[0].StartsWith("#")) return output;
		// Numbers are read with the invariant culture, so "0.5" means one half whatever the
		// machine's locale. A missing word makes w[i] throw IndexOutOfRangeException, and an
		// unreadable number makes float.Parse throw FormatException.
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "wait": Host.Run(F(1)); break;
			// The press and the release each get their own Host.Frame, so scripts see the key down
			// in one step and up in the next rather than both at once.
			case "key": case "button": Input.Press(w[1]); Host.Frame(); Input.Release(w[1]); Host.Frame(); break;
			// hold and release split a tap in two, so a key can stay down across later wait lines.
			case "hold": Input.Press(w[1]); Host.Frame(); break;
			case "release": Input.Release(w[1]); Host.Frame(); break;
			case "tilt": Input.acceleration = new Vector3(F(1), F(2), F(3)); Host.Frame(); break;
			case "mouse": Input.mousePosition = new Vector3(F(1), F(2), 0f); Host.Frame(); break;
			// Each touch phase is set and then stepped by one frame: Began at the first point,
			// then Moved and Ended at the second. SetTouches is then called with no touches.
			case "swipe":
				Touch(TouchPhase.Began, F(1), F(2));
				Touch(TouchPhase.Moved, F(3), F(4));
				Touch(TouchPhase.Ended, F(3), F(4));
				Input.SetTouches();
				break;
			case "show": output.Add(Show(w[1])); break;
			// Every stored preference becomes one "key = value" line, with values written in the
			// invariant culture, so a float 0.5 prints as "0.5".
			case "prefs": output.AddRange(PlayerPrefs.All.Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture))); break;
			case "scene": output.Add("scene " + Host.ActiveScene.buildIndex + " " + Host.ActiveScene.name); break;
			default:
				// Any other word is read as "Object.Method", for example "Timer.Stop" finds Timer
				// and sends it Stop. The dot must come after at least one character, so a word
				// with no dot or a leading dot reports no active object. GameObject.Find only
				// finds active objects.
				int dot = w[0].IndexOf('.');
				GameObject target = dot > 0 ? GameObject.Find(w[0].Substring(0, dot)) : null;
				if (target == null) { output.Add("no active object for " + w[0]); break; }
				// Only the first word after the name is sent, converted by Argument, and any later
				// words are ignored.
				if (w.Length > 1) target.SendMessage(w[0].Substring(dot + 1), Argument(w[1]));
				else target.SendMessage(w[0].Substring(dot + 1));
				Host.Frame();
				break;
		}
		return output;
	}

	static void Touch(TouchPhase phase, float x, float y)
	{
		Input.SetTouches(new Touch { phase = phase, position = new Vector2(x, y) });
		Host.Frame();
	}

	static object Argument(string s)
	{
		// An integer is tried first, so "3" goes out as int 3, "2.5" as float 2.5, and anything
		// else as the string itself.
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		return s;
	}

	public static string Show(string name)
	{
		GameObject g = Host.FindAny(name);
		if (g == null) return name + ": not in the scene";
		// The heading line holds the name, the active flag, the world position and the y rotation
		// rounded to whole degrees, so 179.6 prints as "180".
		var parts = new List<string> { name + ": " + (g.activeInHierarchy ? "active" : "inactive") + " at " + g.transform.position + " facing " + g.transform.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture) };
		// A switch runs its first matching case only, so each component adds at most one part. A
		// Button reports interactable, not enabled, and Animator and AudioSource are caught before
		// the general Behaviour case.
		foreach (var c in g.GetComponents<Component>())
			switch (c)
			{
				case Text t: parts.Add("text \"" + t.text + "\""); break;
				case Toggle t: parts.Add("on " + t.isOn); break;
				case Slider s: parts.Add("value " + s.value.ToString("0.###", CultureInfo.InvariantCulture)); break;
				case Button b: parts.Add("interactable " + b.interactable); break;
				case Animator a: parts.Add("animator " + string.Join(" ", a.Describe())); break;
				case Renderer r: parts.Add(c.GetType().Name + (r.enabled ? " on" : " off")); break;
				case AudioSource a: parts.Add(a.isPlaying ? "playing" : "silent"); break;
				// Every other Behaviour reports its enabled flag, except MonoBehaviours in the
				// global namespace, which are left out. Components that are not Behaviours, such
				// as Transform and colliders, print nothing.
				case Behaviour b when !(c is MonoBehaviour) || c.GetType().Namespace != null: parts.Add(c.GetType().Name + (b.enabled ? " on" : " off")); break;
			}
		return string.Join(", ", parts);
	}
}
