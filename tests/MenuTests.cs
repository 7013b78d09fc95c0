/*
 * Tests the main menu scene, build index 0, from a fresh Play. It covers first-start defaults,
 * settings saved to PlayerPrefs, quick and bet mode setup, the quit panel and popups, level
 * select, the head that follows the mouse, and ad calls. State that must survive a reload is
 * checked by reloading scene 0 with Host.LoadScene and reading the UI again. TogglesOn joins the
 * names of whichever of five quality and attack toggles are on, so one string comparison checks
 * that exactly the expected ones are on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartSavesDefaultsAndReloadKeepsThem()
	{
		var play = new Play();
		play.Do("wait 0.1");
		// One frame of the first start sets FirstTime and saves the defaults: speed 6, tilt
		// control, sensitivity 0.5 and quality 4.
		Assert.Equal(1, Play.Int("FirstTime"));
		Assert.Equal(6f, PlayerPrefs.GetFloat("CurrentDogSpeed"));
		Assert.Equal("tilt", PlayerPrefs.GetString("Controller"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Senstivity"));
		Assert.Equal(4, Play.Int("GameQuality"));
		// After the reload the UI must show these saved values rather than the defaults. For
		// example, quality 2 shows as SimpleToggle on.
		PlayerPrefs.SetInt("TotalCoins", 120);
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("GameQuality", 2);
		PlayerPrefs.SetFloat("Senstivity", 0.8f);
		Host.LoadScene(0);
		play.Do("wait 0.1");
		Assert.Equal(120, Play.Int("TotalCoins"));
		Assert.Equal("120", Play.Get<Text>("TotalCoins").text);
		Assert.False(Play.Get<Toggle>("GameSoundToggle").isOn);
		Assert.True(Play.Get<Toggle>("SimpleToggle").isOn);
		Assert.Equal(0.8f, Play.Get<Slider>("SenstivitySlider").value);
		play.Clean();
	}

	[Fact]
	public void SettingsSaveTheirValuesAndBlurFollowsThePanel()
	{
		var play = new Play();
		play.Do("wait 0.1", "MainMenuScript.setting");
		Assert.True(Play.Get<Blur>("MainCamera").enabled);
		// Each toggle click flips one saved setting. ManualAttackToggle is clicked twice and still
		// ends with AutoAttack 0 and itself on. ChangeController 3 selects Gamepad.
		play.Do("GameSoundToggle.Click", "MusicToggle.Click", "SenstivitySlider.Drag 0.9", "SimpleToggle.Click",
			"MainMenuScript.ChangeController 3", "ManualAttackToggle.Click", "ManualAttackToggle.Click");
		Assert.Equal(0, Play.Int("Sound"));
		Assert.Equal(0, Play.Int("Music"));
		Assert.False(Play.Get<AudioSource>("MainMenuScript").isPlaying);
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("Senstivity"));
		Assert.Equal(2, Play.Int("GameQuality"));
		// Quality 2 is applied to QualitySettings as well as saved.
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal("Gamepad", PlayerPrefs.GetString("Controller"));
		Assert.True(Play.Active("GamepadSelected"));
		Assert.Equal(0, Play.Int("AutoAttack"));
		Assert.Equal("SimpleToggle ManualAttackToggle", TogglesOn());
		// back 1 hides the settings panel, and after a second the camera blur is off.
		play.Do("MainMenuScript.back 1", "wait 1.1");
		Assert.False(Play.Get<Blur>("MainCamera").enabled);
		Assert.False(Play.Active("settingpanel"));
		Host.LoadScene(0);
		play.Do("wait 0.1");
		// The same toggles are on after a reload, so their state comes back from PlayerPrefs.
		Assert.Equal("SimpleToggle ManualAttackToggle", TogglesOn());
		play.Clean();
	}

	// The quality and attack toggles that show on.
	static string TogglesOn() => string.Join(" ", new[] { "SimpleToggle", "GoodToggle", "FantasticToggle", "AutoAttackToggle", "ManualAttackToggle" }
		.Where(name => Play.Get<Toggle>(name).isOn));

	/// <summary>
	/// Each row gives a module number, its saved GameType and the scene it loads: 1 loads 2, 2
	/// loads 3, and 3 loads 4.
	/// </summary>
	[Theory]
	[InlineData(1, "QuickRace", 2)]
	[InlineData(2, "QuickHunting", 3)]
	[InlineData(3, "QuickHuntingRace", 4)]
	public void QuickModeStartsItsRoundAfterTheCountdown(int module, string type, int scene)
	{
		var play = new Play();
		play.Do("wait 0.1", "MainMenuScript.GameModules " + module, "MainMenuScript.QuickMode " + module);
		Assert.Equal(type, PlayerPrefs.GetString("GameType"));
		Assert.True(Play.Active("PlayButton"));
		// After 6 seconds the instructions show and scene 0 is still loaded. The round's scene is
		// loaded 7 seconds later.
		play.Do("MainMenuScript.startgame", "wait 6");
		Assert.True(Play.Active("instructions"));
		Assert.Equal(0, Host.ActiveScene.buildIndex);
		play.Do("wait 7");
		Assert.Equal(scene, Host.ActiveScene.buildIndex);
	}

	[Fact]
	public void BetNeedsTheCoinsItStakes()
	{
		var play = new Play();
		play.Do("wait 0.1");
		PlayerPrefs.SetInt("TotalCoins", 300);
		// With 300 coins, bet 4 is refused and bet 3 is saved as 250.
		play.Do("MainMenuScript.GameModules 1", "MainMenuScript.BetMode 1");
		Assert.Equal("BetRace", PlayerPrefs.GetString("GameType"));
		Assert.True(Play.Active("RacingBets"));
		play.Do("MainMenuScript.SelectBet 4");
		Assert.True(Play.Active("BetPopup"));
		Assert.False(Play.Active("PlayButton"));
		// Closing the popup takes 0.6 s before the next choice is made.
		play.Do("MainMenuScript.CloseBetPopUp", "wait 0.6", "MainMenuScript.SelectBet 3");
		Assert.False(Play.Active("BetPopup"));
		Assert.Equal(250, Play.Int("RaceBet"));
		Assert.True(Play.Active("PlayButton"));
		play.Clean();
	}

	[Fact]
	public void QuitPanelAndPopups()
	{
		var play = new Play();
		// Escape opens the quit panel, which stands at QuitPanalShowTarget half a second later.
		play.Do("wait 0.1", "key Escape", "wait 0.5");
		Assert.True(Play.Active("quitpanel"));
		Assert.Equal(Host.FindAny("QuitPanalShowTarget").transform.position, Host.FindAny("quitpanel").transform.position);
		play.Do("MainMenuScript.no", "wait 0.5");
		Assert.False(Play.Active("quitpanel"));
		play.Do("MainMenuScript.championship");
		Assert.True(Play.Active("ComingSoonPopup"));
		play.Do("MainMenuScript.CloseComingSoonPopup", "wait 0.6", "MainMenuScript.moreGames", "MainMenuScript.FacebookLink");
		Assert.False(Play.Active("ComingSoonPopup"));
		// moreGames and FacebookLink each log one OpenURL line with an https address.
		Assert.Equal(2, play.Logs.FindAll(l => l.StartsWith("OpenURL https://")).Count);
		play.Do("MainMenuScript.quitgame", "MainMenuScript.yes");
		// yes after quitgame asks the host to quit.
		Assert.True(Host.QuitRequested);
		play.Clean();
	}

	[Fact]
	public void LevelSelectUnlocksSlidesAndLoads()
	{
		var play = new Play();
		// HuntingLevel 3 is set before scene 0 is reloaded, so lock 1 is hidden and lock 2 is
		// shown.
		PlayerPrefs.SetInt("HuntingLevel", 3);
		Host.LoadScene(0);
		play.Do("wait 0.1");
		Assert.False(Play.Get<Image>("HuntingLevelsLock1").enabled);
		Assert.True(Play.Get<Image>("HuntingLevelsLock2").enabled);
		play.Do("HuntingLevels.Next", "wait 1");
		// Next brings page 1 to the center within a second, to within one unit on x.
		Assert.Equal(Host.FindAny("HuntingLevelsCenter").transform.position.x, Host.FindAny("HuntingLevelsPage1").transform.position.x, 1);
		// StartGame 2 saves the level and shows the loading screen, and scene 3 is loaded 7
		// seconds later.
		play.Do("HuntingLevels.StartGame 2");
		Assert.Equal(2, Play.Int("HuntingCurrentLevel"));
		Assert.True(Play.Active("HuntingLevelsLoading"));
		play.Do("wait 7");
		Assert.Equal(3, Host.ActiveScene.buildIndex);
	}

	[Fact]
	public void HeadTurnsTowardThePointUnderTheMouse()
	{
		var play = new Play();
		var head = Host.FindAny("Head").transform;
		play.Do("wait 0.1");
		Vector3 before = head.forward;
		play.Do("mouse 1100 200", "wait 2");
		Vector3 cursor = Host.FindAny("CursorHit").transform.position;
		// After two seconds the head must face nearer to the cursor point than it did before the
		// mouse moved.
		Assert.True(Vector3.Angle(head.forward, cursor - head.position) < Vector3.Angle(before, cursor - head.position));
		float height = cursor.y;
		// Holding UpArrow for a second raises the cursor point by more than 0.9.
		play.Do("hold UpArrow", "wait 1", "release UpArrow");
		Assert.True(Host.FindAny("CursorHit").transform.position.y > height + 0.9f);
		play.Clean();
	}

	[Fact]
	public void AdsFollowTheConnectionAndTheDate()
	{
		var play = new Play();
		// Before datePassed is set, quitgame shows the banner and AdSet1 while settings logs no
		// AdSet2. Once it is set, settings logs AdSet2.
		play.Do("wait 0.1", "MainMenuScript.quitgame");
		Assert.True(AdsManager.instance.bannerShown);
		Assert.Contains("Ads: interstitial AdSet1", play.Logs);
		play.Do("MainMenuScript.setting");
		Assert.DoesNotContain("Ads: interstitial AdSet2", play.Logs);
		AdsManager.datePassed = true;
		play.Do("MainMenuScript.setting");
		Assert.Contains("Ads: interstitial AdSet2", play.Logs);

		// A second run with no reachability shows no banner and logs no line starting with Ads.
		play = new Play();
		Application.internetReachability = NetworkReachability.NotReachable;
		play.Do("wait 0.1", "MainMenuScript.quitgame");
		Assert.False(AdsManager.instance.bannerShown);
		Assert.DoesNotContain(play.Logs, l => l.StartsWith("Ads:"));
	}
}
