/*
 * Exercises the hunting scenes end to end through Play. Each test starts a round with Play.Round,
 * drives it with typed lines and frame loops, then checks PlayerPrefs, component state and logs.
 * Coin checks read the controller's coins once the catch or game over is seen and expect
 * TotalCoins to be the starting coins plus the round's pay plus those coins. Every test ends with
 * Clean, so any error logged during the run fails it.
 */
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class HuntTests
{
	[Fact]
	public void RabbitDropsRunsAndFallsToThePlayersBoostedDog()
	{
		// Scene 3 with 100 starting coins and no bet. The quick hunt's pay is expected to be 50,
		// so TotalCoins must reach 150 plus the coins picked up.
		var play = Play.Round(3, "QuickHunting", 100);
		play.Do("wait 18.2");
		Assert.False(Play.Active("DroppingRabbit"));
		Assert.True(Play.Get<SkinnedMeshRenderer>("RabbitSkin").enabled);
		play.Do("wait 5.5");
		// The rabbit's spline speed must equal the mean of the four AI agents' speeds plus one,
		// compared to two decimals.
		float mean = Enumerable.Range(1, 4).Average(i => Play.Get<NavMeshAgent>("AI" + i).speed);
		Assert.Equal(mean + 1f, Play.Get<splineMove>("bunny").speed, 2);
		play.Do("HuntingGameplayController.BoostNow");
		// After BoostNow the boost button must be disabled at once.
		Assert.False(Play.Get<UnityEngine.UI.Button>("BoostButton").interactable);
		// Runs frames for up to 20 seconds until the player's dog is saved as the catcher. Until
		// fails the test if that never happens.
		play.Until(() => Play.Int("RabbitHuntPlayerDog") == 1, 20);
		int coins = Play.Get<HuntingGameplayController>("HuntingGameplayController").coins;
		Assert.Equal(100 + 50 + coins, Play.Int("TotalCoins"));
		play.Do("wait 6.5");
		Assert.True(Play.Active("QuickWinPanel"));
		play.Do("wait 15");
		// Fifteen seconds after the win panel, the rabbit drop object is active again.
		Assert.True(Play.Active("DroppingRabbit"));
		play.Clean();
	}

	[Fact]
	public void AnOpponentsCatchCostsTheBetAndEndsTheBanner()
	{
		// A bet of 100 on 500 coins. The AI catch is forced by giving AI1 the cycle booster and
		// slowing the player with RunSlowPointerDown.
		var play = Play.Round(3, "BetHunting", 500, 100);
		AdsManager.datePassed = true;
		AdsManager.instance.ShowBanner();
		play.Do("wait 23.5", "AI1.CycleSpeedBoosterMethod", "HuntingGameplayController.RunSlowPointerDown");
		play.Until(() => Play.Int("RabbitHuntAIDog") == 1, 20);
		int coins = Play.Get<HuntingGameplayController>("HuntingGameplayController").coins;
		// An AI catch takes the bet: 500 - 100 + coins.
		Assert.Equal(500 - 100 + coins, Play.Int("TotalCoins"));
		// The banner shown before the round must be hidden once the AI's catch is recorded.
		Assert.False(AdsManager.instance.bannerShown);
		play.Do("wait 6.5");
		Assert.True(Play.Active("BetLossPanel"));
		play.Clean();
	}

	/// <summary>
	/// Runs once per controller: Gamepad attacks with the B button, and tilt through the
	/// controller's attack method.
	/// </summary>
	[Theory]
	[InlineData("Gamepad", "button B_Button")]
	[InlineData("tilt", "HuntingGameplayController.attack")]
	public void WithoutAutoAttackTheDogAttacksWhenTold(string controller, string attack)
	{
		var play = Play.Round(3, "QuickHunting");
		PlayerPrefs.SetInt("AutoAttack", 0);
		PlayerPrefs.SetString("Controller", controller);
		play.Do("wait 23.5", "HuntingGameplayController.BoostNow", "wait 4");
		// With AutoAttack 0, boosting and waiting 4 seconds records no catch and logs no "Attack
		// Now".
		Assert.Equal(0, Play.Int("RabbitHuntPlayerDog"));
		Assert.DoesNotContain("Attack Now", play.Logs);
		// The on-screen attack button shows only for controllers other than Gamepad.
		Assert.Equal(controller != "Gamepad", Play.Active("AttackButton"));
		// Gives the attack up to five times, one second apart, and stops as soon as the catch is
		// recorded.
		for (int i = 0; i < 5 && Play.Int("RabbitHuntPlayerDog") == 0; i++) play.Do(attack, "wait 1");
		Assert.Equal(1, Play.Int("RabbitHuntPlayerDog"));
		play.Clean();
	}

	/// <summary>
	/// Each row gives the game type, the bet, whether the player's dog catches, whether it wins,
	/// and the pay. Quick rows pay 50 for the catch plus 50 for the win. A bet row where the player
	/// catches but loses pays twice the bet. A bet row where the AI catches and the player loses
	/// costs the bet.
	/// </summary>
	[Theory]
	[InlineData("QuickHuntingRace", 0, true, true, 50 + 50)]
	[InlineData("BetHuntingRace", 100, true, false, 2 * 100)]
	[InlineData("QuickHuntingRace", 0, false, true, 50)]
	[InlineData("BetHuntingRace", 100, false, false, -100)]
	public void HuntingRacePaysByRabbitAndFinish(string type, int bet, bool playerCatches, bool playerWins, int pay)
	{
		var play = Play.Round(4, type, 500, bet);
		play.Do("wait 23.5", playerCatches ? "HuntingRaceGameplayController.BoostNow" : "AI1.SpeedBoosterMethod", "wait 2.5");
		for (int i = 0; i < 10 && playerCatches && Play.Int("RabbitHuntPlayerDog") == 0; i++) play.Do("HuntingRaceGameplayController.attack", "wait 0.5");
		play.Until(() => Play.Int(playerCatches ? "RabbitHuntPlayerDog" : "RabbitHuntAIDog") == 1, 20);
		// When the AI caught but the player must still win, AI1's booster is cut and it is sent
		// into a hurdle while the player boosts.
		if (!playerCatches && playerWins) play.Do("AI1.SpeedBoosterFalse", "AI1.DogHittedToHurdle", "HuntingRaceGameplayController.BoostNow");
		// A winning row runs fast; a losing row sets a tilt of 0 0 -0.5 instead.
		play.Do(playerWins ? "HuntingRaceGameplayController.RunFastPointerDown" : "tilt 0 0 -0.5");
		Assert.True(Play.Active("BunnyHuntedPopup"));
		play.Do("wait 2");
		// The popup shown at the catch must be gone from the scene within two seconds, not just
		// hidden.
		Assert.Null(Host.FindAny("BunnyHuntedPopup"));
		play.Until(() => Play.Int("GameOver") == 1, 30);
		int coins = Play.Get<HuntingGameplayController>("HuntingRaceGameplayController").coins;
		// TotalCoins is checked 0.1 s after GameOver is seen, against the coins read when GameOver
		// was seen.
		play.Do("wait 0.1");
		Assert.Equal(500 + pay + coins, Play.Int("TotalCoins"));
		play.Clean();
	}
}
