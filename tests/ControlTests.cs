/*
 * Drives a race round through text steps (waits, keys, tilts, swipes, buttons and taps on named
 * methods) and checks the game's reaction: pause with a delayed resume, settings stored in
 * PlayerPrefs, a quit confirmation, the scene each round button loads, and jumping, speed and
 * steering under each controller setting. Every test starts with Play.Round(2, "QuickRace").
 */
using SpeederRunGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlTests
{
	[Fact]
	public void PauseResumeSettingsAndQuit()
	{
		var play = Play.Round(2, "QuickRace");
		// After 19 seconds of the round, Escape must freeze time and open the pause panel.
		play.Do("wait 19", "key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Active("pausepanel"));
		// Resuming counts down: after one second the delay text reads "Resume in" and time is
		// still frozen, and 1.5 seconds later time runs again and the text is hidden.
		play.Do("RacingGameplayController.resume 1", "wait 1");
		Assert.StartsWith("Resume in", Play.Get<Text>("ResumeDelayText_L").text);
		Assert.Equal(0f, Time.timeScale);
		play.Do("wait 1.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Active("ResumeDelayText_L"));
		// Each settings tap is checked through its stored PlayerPrefs value or its toggle state,
		// such as 0.7 for the sensitivity drag.
		play.Do("RacingGameplayController.setting", "GameSoundToggle.Click", "SenstivitySlider.Drag 0.7",
			"SimpleToggle.Click", "RacingGameplayController.ChangeController 2", "ManualAttackToggle.Click");
		Assert.True(Play.Active("settingpanel"));
		Assert.Equal(0, Play.Int("Sound"));
		Assert.False(Play.Get<Toggle>("GameSoundToggle").isOn);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Senstivity"));
		Assert.Equal(2, Play.Int("GameQuality"));
		Assert.Equal("Touch", PlayerPrefs.GetString("Controller"));
		Assert.True(Play.Active("TouchSelected"));
		Assert.Equal(0, Play.Int("AutoAttack"));
		Assert.False(Play.Get<Toggle>("FantasticToggle").isOn || Play.Get<Toggle>("AutoAttackToggle").isOn);
		play.Do("RacingGameplayController.resume 2", "RacingGameplayController.quitgame");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Active("quitpanel"));
		// Answering no returns to the pause panel, and yes asks the host to quit.
		play.Do("RacingGameplayController.no", "wait 0.5");
		Assert.True(Play.Active("pausepanel"));
		play.Do("RacingGameplayController.yes");
		Assert.True(Host.QuitRequested);
		play.Clean();
	}

	/// <summary>
	/// A round button tapped 19 seconds in must have loaded its build index 0.1 seconds later.
	/// </summary>
	[Theory]
	[InlineData("RacingGameplayController.restart", 2)]
	[InlineData("RacingGameplayController.mainmenu", 0)]
	[InlineData("RacingGameplayController.Upgrade", 1)]
	[InlineData("RestartScene.Restart", 2)]
	public void RoundButtonsLoadTheirScene(string tap, int scene)
	{
		var play = Play.Round(2, "QuickRace");
		play.Do("wait 19", tap, "wait 0.1");
		Assert.Equal(scene, Host.ActiveScene.buildIndex);
	}

	[Fact]
	public void JumpsSpeedsAndSteering()
	{
		var play = Play.Round(2, "QuickRace");
		var dog = Play.Get<Animator>("SimpleDog0");
		var rig = Host.FindAny("PlayerRig").transform;
		play.Do("wait 18.5", "key UpArrow");
		Assert.True(dog.GetBool("jumphigh"));
		play.Do("wait 1", "tilt 0 0 0.5");
		Assert.True(dog.GetBool("jumphigh"));
		play.Do("tilt 0 0 0", "wait 1", "swipe 500 100 500 600");
		Assert.True(touchcontrolScript.jump);
		// Tilting to z -0.5 drops moveSpeed to 3, and levelling restores 6; holding RunFast raises
		// it above 6 until released.
		play.Do("wait 1", "tilt 0 0 -0.5");
		Assert.Equal(3f, SRGGameController.moveSpeed);
		play.Do("tilt 0 0 0", "wait 0.1");
		Assert.Equal(6f, SRGGameController.moveSpeed);
		Assert.True(dog.GetBool("run") && !dog.GetBool("walk"));
		play.Do("RacingGameplayController.RunFastPointerDown", "wait 0.5");
		Assert.True(SRGGameController.moveSpeed > 6f);
		play.Do("RacingGameplayController.RunFastPointerUp", "wait 0.1");
		Assert.Equal(6f, SRGGameController.moveSpeed);

		// With touch controls the tilt neither slows nor restores; the RunSlow button does.
		PlayerPrefs.SetString("Controller", "Touch");
		play.Do("tilt 0 0 -0.5", "wait 0.1");
		Assert.Equal(6f, SRGGameController.moveSpeed);
		play.Do("RacingGameplayController.RunSlowPointerDown", "tilt 0 0 0", "wait 0.1");
		Assert.Equal(3f, SRGGameController.moveSpeed);
		play.Do("RacingGameplayController.RunSlowPointerUp", "wait 0.1");
		Assert.Equal(6f, SRGGameController.moveSpeed);

		// The controller setting changes mid-round through PlayerPrefs, and the very next steps
		// already follow it.
		PlayerPrefs.SetString("Controller", "Gamepad");
		play.Do("wait 0.1", "button A_Button");
		Assert.True(dog.GetBool("jumphigh"));
		play.Do("wait 1", "hold X_Button", "wait 0.1");
		Assert.Equal(3f, SRGGameController.moveSpeed);
		play.Do("release X_Button", "wait 0.1");
		Assert.Equal(6f, SRGGameController.moveSpeed);

		PlayerPrefs.SetString("Controller", "tilt");
		// One second at x tilt 1 must turn the rig about 45 degrees around y.
		play.Do("tilt 1 0 0", "wait 1", "tilt 0 0 0");
		float turned = rig.eulerAngles.y;
		Assert.InRange(turned, 44f, 47f);
		// Off the middle of the track the arrow still points level at the finish.
		var arrow = Host.FindAny("DirectionalArrow").transform;
		var toFinish = GameObject.FindGameObjectWithTag("FinishPoint").transform.position - arrow.position;
		toFinish.y = 0f;
		Assert.InRange(Vector3.Angle(arrow.forward, toFinish), 0f, 1f);
		play.Do("ButtonController.TurnLeftPointerDown", "wait 1", "ButtonController.TurnLeftPointerUp");
		Assert.InRange(rig.eulerAngles.y, turned - 16f, turned - 14f);
		// One more second of running ends at a wall, which sets hittedToWall and leaves moveSpeed
		// at 3.
		play.Do("wait 1");
		Assert.True(Play.Get<PlayerDogController>("PlayerRig").hittedToWall);
		Assert.Equal(3f, SRGGameController.moveSpeed);
		play.Clean();
	}
}
