/*
 * Plays the racing scene, build index 2, through Play. It checks the finish pay, the drops spawned
 * in the first round, and how pickups, hurdles and AI boosters change speed and score. Coins and
 * score are read from RacingGameplayController when GameOver is seen, and the saved totals are
 * compared with them after a short wait. Race looks the controller up by name on each use, so
 * after a restart it returns the new one.
 */
using System.Collections.Generic;
using System.Linq;
using SpeederRunGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Looked up on every read. FirstDogOverTheLineDecidesThePay relies on this to see that the
	/// controller has been replaced.
	/// </summary>
	static RacingGameplayController Race => Play.Get<RacingGameplayController>("RacingGameplayController");

	/// <summary>
	/// The rows cover quick and bet races, each won and lost.
	/// </summary>
	[Theory]
	[InlineData("QuickRace", 0, true)]
	[InlineData("QuickRace", 0, false)]
	[InlineData("BetRace", 100, true)]
	[InlineData("BetRace", 100, false)]
	public void FirstDogOverTheLineDecidesThePay(string type, int bet, bool win)
	{
		var play = Play.Round(2, type, 500, bet);
		// A win runs fast from the start; a loss waits and then sets a tilt of 0 0 -0.5. Either
		// way, by 18.5 s the player rig is running and AI1's agent is enabled.
		play.Do(win ? "RacingGameplayController.RunFastPointerDown" : "wait 0.1", "wait 18.5", win ? "wait 0.1" : "tilt 0 0 -0.5");
		Assert.True(Play.Get<PlayerDogController>("PlayerRig").runNow);
		Assert.True(Play.Get<UnityEngine.AI.NavMeshAgent>("AI1").enabled);
		play.Until(() => Play.Int("GameOver") == 1);
		int coins = Race.coins, score = RacingGameplayController.score;
		// A quick win pays 50, and a bet win pays five times the bet, so 500 for 100. A loss costs
		// the bet, which is 0 in a quick race.
		int pay = win ? (bet == 0 ? 50 : 5 * bet) : -bet;
		Assert.Contains(win ? "Race Win" : "Player dog loss", play.Logs);
		play.Do("wait 0.2");
		Assert.Equal(500 + pay + coins, Play.Int("TotalCoins"));
		Assert.Equal(score, Play.Int("TotalScore"));
		Assert.True(Play.Active((bet == 0 ? "Quick" : "Bet") + (win ? "Win" : "Loss") + "Panel"));
		// Five seconds on, the shown coin total lies between the old and new totals and the
		// restart countdown shows.
		play.Do("wait 5");
		int shown = int.Parse(GameObject.Find("totalCoins").GetComponent<Text>().text);
		Assert.InRange(shown, System.Math.Min(500, 500 + pay + coins), System.Math.Max(500, 500 + pay + coins));
		Assert.StartsWith("Restart In", Play.Get<Text>("CountDownRestart").text);
		var finished = Race;
		// Ten seconds later a different controller instance is found.
		play.Do("wait 10");
		Assert.NotSame(finished, Race);
		play.Clean();
	}

	[Fact]
	public void TheFirstRoundDropsItemsAheadOfTheDogsAndFillsTheMeter()
	{
		var play = Play.Round(2, "QuickRace");
		var rig = Host.FindAny("PlayerRig").transform;
		var seen = new HashSet<GameObject>();
		var ahead = new List<string>();
		// Notes each new drop that lands ahead of the player's dog, until the given time.
		bool Watch(float until)
		{
			// seen.Add counts each clone once, even if it stays in the scene over many frames.
			// Only clones more than 1 unit ahead of the rig on z are noted.
			foreach (var g in Host.Objects.Where(g => g.name.EndsWith("(Clone)") && seen.Add(g) && g.transform.position.z > rig.position.z + 1f))
				ahead.Add(g.name);
			return Time.time >= until;
		}
		play.Until(() => Watch(22f));
		float early = Play.Get<Slider>("DistanceMeter").value;
		play.Until(() => Watch(25f));
		// Between 22 s and 25 s the distance meter rises by more than 0.05, and the player passes
		// its first point.
		Assert.True(Play.Get<Slider>("DistanceMeter").value > early + 0.05f);
		Assert.True(Play.Get<PlayerDogController>("PlayerRig").currentpoint >= 1);
		play.Until(() => Watch(31f));
		// By 31 s, two hurdle sets, more than five coins or bones, and at least one booster or
		// cycle have landed ahead.
		Assert.Equal(2, ahead.Count(n => n == "HurdleSet(Clone)"));
		Assert.True(ahead.Count(n => n == "Coin(Clone)" || n == "SmallBone(Clone)") > 5);
		Assert.Contains(ahead, n => n == "SpeedBooster(Clone)" || n == "Cycle(Clone)");
		play.Clean();
	}

	[Fact]
	public void PickupsAndHurdlesChangeScoreCoinsAndSpeed()
	{
		var play = Play.Round(2, "QuickRace");
		play.Do("wait 18.5");
		var rig = Host.FindAny("PlayerRig").transform;
		var drops = Play.Get<CoinSpawner>("CoinSpawnerLane2").itemsToSpawn;
		var pickups = Play.Get<PickUpSpawner>("PickUpSpawnerLane2").itemsToSpawn;
		// Drop puts the prefab 2 ahead of the rig on z and waits one second for the rig to reach
		// it.
		void Drop(GameObject prefab) { Object.Instantiate(prefab, rig.position + new Vector3(0f, 0f, 2f), Quaternion.identity); play.Do("wait 1"); }

		// Item 0 gives one coin and 5 score; item 1 adds 20 more, for 25.
		Drop(drops[0]);
		Assert.Equal(1, Race.coins);
		Assert.Equal(5, RacingGameplayController.score);
		Drop(drops[1]);
		Assert.Equal(25, RacingGameplayController.score);
		var hurdle = Play.Get<HurdlesSpawner>("HurdlesSpline0").itemsToSpawn[0];
		// A hurdle 1.5 ahead marks the dog as hit and sets moveSpeed to 3.
		Object.Instantiate(hurdle, rig.position + new Vector3(0f, 0f, 1.5f), Quaternion.identity);
		play.Do("wait 0.2");
		Assert.True(Play.Get<PlayerDogController>("PlayerRig").HittedHurdle);
		Assert.True(HitHurdle.doghitted);
		Assert.Equal(3f, SRGGameController.moveSpeed, 2);
		play.Do("wait 1.5");
		// After 1.5 s a booster gives 6 * 1.33 speed. A cycle then gives 9 and clears the hurdle
		// flag.
		Drop(pickups[0]);
		Assert.True(Play.Get<PlayerDogController>("PlayerRig").speedbooster);
		Assert.Equal(6f * 1.33f, SRGGameController.moveSpeed, 2);
		Drop(pickups[1]);
		Assert.True(Play.Get<PlayerDogController>("PlayerRig").cycleDog);
		Assert.Equal(9f, SRGGameController.moveSpeed, 2);
		Assert.False(HitHurdle.doghitted);

		// An opponent's booster or cycle lasts eight seconds, then it runs at its own speed again.
		var boosted = Play.Get<AIDogsRunning>("AI1");
		var cycling = Play.Get<AIDogsRunning>("AI2");
		play.Do("AI1.SpeedBoosterMethod", "AI2.CycleSpeedBoosterMethod", "wait 1");
		Assert.Equal(boosted.boosterSpeed, boosted.agent.speed);
		Assert.Equal(cycling.cycleSpeed, cycling.agent.speed);
		// Both timers must run out within 8 s. The agents then go back to tempSpeed and the
		// animator to speed 1.
		play.Until(() => boosted.boostertime <= 0 && cycling.cycletime <= 0, 8f);
		Assert.Equal(boosted.tempSpeed, boosted.agent.speed);
		Assert.Equal(1f, boosted.SimpleAIDogAnim.speed);
		Assert.Equal(cycling.tempSpeed, cycling.agent.speed);
		play.Clean();
	}
}
