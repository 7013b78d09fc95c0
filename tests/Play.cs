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
		Random.InitState(7);
		// A new run starts the game's statics afresh, as a new process would.
		foreach (var type in typeof(MainMenuScript).Assembly.GetTypes())
			foreach (var f in type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
		Player.Start();
	}

	/// <summary>A new run that goes straight into a round of the given type.</summary>
	public static Play Round(int scene, string gameType, int coins = 0, int bet = 0)
	{
		var play = new Play();
		play.Do("wait 0.1");
		PlayerPrefs.SetString("GameType", gameType);
		PlayerPrefs.SetInt("TotalCoins", coins);
		PlayerPrefs.SetInt("RaceBet", bet);
		Host.LoadScene(scene);
		play.Do("wait 0.1");
		return play;
	}

	public List<string> Do(params string[] lines) => lines.SelectMany(Player.Do).ToList();

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	public void Until(System.Func<bool> condition, float seconds = 60f)
	{
		for (int i = 0; i < seconds / Host.FrameTime && !condition(); i++) Host.Frame();
		Assert.True(condition(), "not reached in " + seconds + " s");
	}
	public string Show(string name) => Player.Show(name);
	public static int Int(string key) => PlayerPrefs.GetInt(key);
	public static bool Active(string name) => Host.FindAny(name).activeInHierarchy;
	public static T Get<T>(string name) => Host.FindAny(name).GetComponent<T>();

	/// <summary>Runs the frames, then checks that no exception or error was logged.</summary>
	public void Clean() => Assert.True(Errors.Count == 0, string.Join("\n", Errors));
}
