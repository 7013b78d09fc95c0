// Stand-in of Unity's static services: Time, Input, PlayerPrefs, Application, Screen, QualitySettings,
// Debug, the yield instructions and the inspector attributes. The host sets input and reads prefs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float deltaTime => Host.FrameTime * timeScale;
		public static float realtimeSinceStartup { get; private set; }
		internal static void Advance() { time += deltaTime; realtimeSinceStartup += Host.FrameTime; }
		internal static void Reset() { time = 0f; realtimeSinceStartup = 0f; timeScale = 1f; }
	}

	public enum KeyCode { Escape, UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static Touch[] touches = new Touch[0];

		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
		public static bool GetButtonDown(string name) => down.Contains(name);
		public static bool GetButtonUp(string name) => up.Contains(name);

		/// <summary>Host side: a key or gamepad button goes down (held from now on).</summary>
		public static void Press(string keyOrButton) { if (held.Add(keyOrButton)) down.Add(keyOrButton); }
		/// <summary>Host side: a key or gamepad button is let go.</summary>
		public static void Release(string keyOrButton) { if (held.Remove(keyOrButton)) up.Add(keyOrButton); }
		/// <summary>Host side: the touches of the next frame.</summary>
		public static void SetTouches(params Touch[] t) => touches = t;

		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); touches = new Touch[0]; acceleration = Vector3.zero; mousePosition = Vector3.zero; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the run; Unity writes PlayerPrefs to persistent
		/// storage.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
		/// <summary>Host side: every key and value, sorted by key.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All => values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void Quit() { Debug.Log("Application.Quit"); Host.QuitRequested = true; }
		/// <summary>
		/// Only logs the address; Unity's OpenURL opens it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static int loadedLevel => Host.ActiveScene.buildIndex;
		public static void LoadLevel(int index) => Host.RequestScene(index);
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int sleepTimeout;
		/// <summary>
		/// Fixed sizes that nothing in this stub updates; Unity reports the real screen or window
		/// size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) => level = index;
		public static int GetQualityLevel() => level;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log(message?.ToString() ?? "Null", false);
		public static void LogError(object message) => Host.Log("Error: " + message, true);
		public static void LogException(Exception e) =>
			Host.Log("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim(), true);
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForSecondsRealtime : YieldInstruction { internal readonly float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
	public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}
