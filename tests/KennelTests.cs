/*
 * Drives the dog selection scene, build index 1, which is reached from the main menu's InAppStore.
 * Kennel starts a new run, sets the coin total and waits six seconds for the load, so each test
 * starts in the kennel with a known purse. The tests cover browsing with the camera rig, buying,
 * selecting and upgrading dogs, walking a dog out to the game type panel, checking bets and
 * returning home.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
using Xunit;

public class KennelTests
{
	/// <summary>
	/// Coins are set after one frame of the menu has run and before the store is opened. The
	/// assertion checks that scene 1 is loaded before the test goes on.
	/// </summary>
	static Play Kennel(int coins)
	{
		var play = new Play();
		play.Do("wait 0.1");
		PlayerPrefs.SetInt("TotalCoins", coins);
		play.Do("MainMenuScript.InAppStore", "wait 6");
		Assert.Equal(1, Host.ActiveScene.buildIndex);
		return play;
	}

	[Fact]
	public void BrowseBuySelectAndUpgrade()
	{
		var play = Kennel(1000);
		Assert.Equal(new Vector3(0f, 1.5f, -4f), Host.FindAny("CameraRig").transform.position);
		// next moves the camera rig 4 along x, and 3 seconds later Dog1's animator is standing up.
		play.Do("DogSelection.next", "wait 3");
		Assert.Equal(new Vector3(4f, 1.5f, -4f), Host.FindAny("CameraRig").transform.position);
		Assert.True(Play.Get<Animator>("Dog1").GetBool("standup"));
		// Buying index 2 here opens Dogpopup instead of buying anything.
		play.Do("DogSelection.buyDog 2");
		Assert.True(Play.Active("Dogpopup"));
		// Index 1 costs 500 of the 1000 coins, sets PlayerDogs to 1, hides buy1 and saves
		// SheepDogSpeed as 6.5.
		play.Do("DogSelection.CloseDogPopUp", "wait 0.6", "DogSelection.buyDog 1");
		Assert.Equal(500, Play.Int("TotalCoins"));
		Assert.Equal(1, Play.Int("PlayerDogs"));
		Assert.False(Play.Active("buy1"));
		Assert.Equal(6.5f, PlayerPrefs.GetFloat("SheepDogSpeed"));
		// selectDogMethod is given 2, yet CurrentDog becomes 1 and only selectedDog1 shows.
		// CurrentDogSpeed copies the bought dog's 6.5.
		play.Do("DogSelection.selectDogMethod 2");
		Assert.Equal(1, Play.Int("CurrentDog"));
		Assert.Equal(6.5f, PlayerPrefs.GetFloat("CurrentDogSpeed"));
		Assert.True(Play.Active("selectedDog1"));
		Assert.False(Play.Active("selectedDog0"));
		// With 500 coins left, buying index 2 again opens Buypopup.
		play.Do("DogSelection.buyDog 2");
		Assert.True(Play.Active("Buypopup"));
		play.Clean();
	}

	[Fact]
	public void UpgradeAddsSpeedUntilTheSeventh()
	{
		var play = Kennel(5000);
		// Seven upgrades of dog 1 cost 50, 100, and so on up to 350, 1400 in all, leaving 3600.
		// Each adds 0.25 speed, from 6 to 7.75, and 0.08 to the slider, from 0.3 to 0.86. After
		// the seventh the upgrade button is disabled.
		for (int i = 0; i < 7; i++) play.Do("DogSelection.UpgradeDogFeatures 1");
		Assert.Equal(5000 - (50 + 100 + 150 + 200 + 250 + 300 + 350), Play.Int("TotalCoins"));
		Assert.Equal(6f + 7 * 0.25f, PlayerPrefs.GetFloat("DalmatianSpeed"), 3);
		Assert.Equal(PlayerPrefs.GetFloat("DalmatianSpeed"), PlayerPrefs.GetFloat("CurrentDogSpeed"));
		Assert.Equal(0.3f + 7 * 0.08f, Play.Get<Slider>("Speed0").value, 3);
		Assert.False(Play.Get<Button>("upgrade0").interactable);
		// Another dog's upgrade leaves the chosen dog's speed as it is.
		PlayerPrefs.SetInt("TotalCoins", 60);
		// With 60 coins, an upgrade of dog 2 costs 50 and leaves 10. The next one can't be paid
		// for and opens Buypopup.
		play.Do("DogSelection.UpgradeDogFeatures 2");
		Assert.Equal(10, Play.Int("TotalCoins"));
		Assert.Equal(PlayerPrefs.GetFloat("DalmatianSpeed"), PlayerPrefs.GetFloat("CurrentDogSpeed"));
		play.Do("DogSelection.UpgradeDogFeatures 2");
		Assert.True(Play.Active("Buypopup"));
		play.Clean();
	}

	[Fact]
	public void WalkOutChooseAndStart()
	{
		var play = Kennel(0);
		// Six seconds after nextPanel, Dog0 walks on its spline. 4.1 seconds later it runs at
		// speed 7 and the game type panel shows.
		play.Do("DogSelection.nextPanel", "wait 6");
		Assert.True(Play.Get<splineMove>("Dog0").enabled);
		Assert.True(Play.Get<Animator>("Dog0").GetBool("walk"));
		play.Do("wait 4.1");
		Assert.True(Play.Get<Animator>("Dog0").GetBool("run"));
		Assert.Equal(7f, Play.Get<splineMove>("Dog0").speed);
		Assert.True(Play.Active("GameplayTypePanel"));
		play.Do("DogSelection.quitgame");
		Assert.True(Play.Active("exitPanel"));
		// Declining the exit, then choosing module 3 in quick mode and starting, loads build index
		// 4 within 7.1 seconds.
		play.Do("DogSelection.no", "wait 1.1", "DogSelection.GameModules 3", "DogSelection.QuickMode 3", "DogSelection.startgame", "wait 7.1");
		Assert.Equal(4, Host.ActiveScene.buildIndex);
	}

	[Fact]
	public void BetIsCheckedAgainstTheCoinsItStakes()
	{
		var play = Kennel(100);
		// TotalScore is 600 while coins are 100. Bet 4 opens Betpopup and hides the play button,
		// and bet 2 is saved as 100 and shows the button again.
		PlayerPrefs.SetInt("TotalScore", 600);
		play.Do("DogSelection.BetMode 1", "DogSelection.SelectBet 4");
		Assert.True(Play.Active("Betpopup"));
		Assert.False(Host.FindAny("PlayButton").activeSelf);
		play.Do("DogSelection.SelectBet 2");
		Assert.Equal(100, Play.Int("RaceBet"));
		Assert.True(Host.FindAny("PlayButton").activeSelf);
	}

	[Fact]
	public void BackToHomeLoadsTheMenuWithItsAd()
	{
		var play = Kennel(0);
		AdsManager.datePassed = true;
		// With datePassed set, returning home loads scene 0 and logs the AdSet2 interstitial.
		play.Do("DogSelection.BackToHome", "wait 0.1");
		Assert.Equal(0, Host.ActiveScene.buildIndex);
		Assert.Contains("Ads: interstitial AdSet2", play.Logs);
		play.Clean();
	}
}
