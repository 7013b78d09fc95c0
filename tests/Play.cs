// Drives the game as the start does: a new run from scene 0, typed lines, and the errors logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly List<string> Logs = new List<string>();
	public readonly List<string> Errors = new List<string>();

	public Play()
	{
		AdsManager.instance.HideBanner();
		AdsManager.datePassed = false;
		Host.Log = (line, error) => (error ? Errors : Logs).Add(line);
		Player.Start();
	}

	public List<string> Do(params string[] lines) => lines.SelectMany(Player.Do).ToList();
	public string Show(string name) => Player.Show(name);
	public static int Int(string key) => PlayerPrefs.GetInt(key);
	public static bool Active(string name) => Host.FindAny(name).activeInHierarchy;
	public static T Get<T>(string name) => Host.FindAny(name).GetComponent<T>();

	/// <summary>Runs the frames, then checks that no exception or error was logged.</summary>
	public void Clean() => Assert.Empty(Errors);
}
