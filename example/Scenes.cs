// The scenes, built in code as their scene files would hold them: the objects, names, tags, components
// and inspector references that the scripts look up or use, with blank placeholders for art and sound.
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes
{
	/// <summary>
	/// Each builder is passed to Host.RegisterScene under its index and name. Player.Start then
	/// loads index 0, the main menu.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(0, "MainMenu", MainMenu);
		Host.RegisterScene(1, "DogSelection", DogSelection);
		Host.RegisterScene(2, "GameplayRacing", Racing);
		Host.RegisterScene(3, "GameplayHunting", Hunting);
		Host.RegisterScene(4, "GameplayHuntingRace", HuntingRace);
	}

	// The one helper: an object under a parent, with a tag, active or not.
	static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		// The object is parented with worldPositionStays false, so it starts at its parent's
		// origin. The tag is set before SetActive, so an inactive object already carries its tag,
		// and components added later to an inactive object wait until it is activated before they
		// wake.
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (tag != null) g.tag = tag;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The component is added after Make, so when active is false it sits on an inactive object.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
		Make(name, parent, null, active).AddComponent<T>();

	// A sound prefab: an AudioSource with a blank clip of the given length.
	static GameObject Sound(string name, float length = 1f)
	{
		var g = Make(name);
		// The clip is mono at 44100 Hz, so the default 1 second is 44100 samples and a length of 3
		// gives 132300. The object is returned as a prefab.
		g.AddComponent<AudioSource>().clip = AudioClip.Create(name, (int)(length * 44100), 1, 44100, false);
		return Host.Prefab(g);
	}

	// A scene's music: a looping AudioSource that plays from the scene's load, as on awake.
	static AudioSource Music(GameObject g)
	{
		var music = g.AddComponent<AudioSource>();
		// A 60-second clip (2,646,000 samples) set to loop, and Play is called at once.
		music.clip = AudioClip.Create("music", 44100 * 60, 1, 44100, false);
		music.loop = true;
		music.Play();
		return music;
	}

	/// <summary>
	/// The index is appended to each name, so Many("Door", 7, …) gives Door0 to Door6.
	/// </summary>
	static GameObject[] Many(string name, int count, GameObject parent, bool active = true) =>
		Enumerable.Range(0, count).Select(i => Make(name + i, parent, null, active)).ToArray();

	static GameObject Camera(string name, GameObject parent = null)
	{
		var g = Make(name, parent, "MainCamera");
		g.AddComponent<Camera>();
		// The camera is tagged MainCamera and carries a Blur that starts disabled.
		g.AddComponent<Blur>().enabled = false;
		return g;
	}

	static void MainMenu()
	{
		var menu = Make("MainMenuScript").AddComponent<MainMenuScript>();
		Music(menu.gameObject);
		var camera = Camera("MainCamera");
		camera.transform.position = new Vector3(0f, 3f, -10f);
		// The VR camera is also tagged MainCamera, but it starts inactive.
		menu.VR_Camera = Make("VR_Camera", null, "MainCamera", false);
		menu.VR_Camera.AddComponent<Camera>();
		var canvas = Make("Canvas");

		menu.totalScore = Add<Text>("TotalScore", canvas);
		menu.totalCoins = Add<Text>("TotalCoins", canvas);
		menu.CountDown_L = Add<Text>("CountDown_L", canvas, false);
		menu.CountDown_R = Add<Text>("CountDown_R", canvas, false);
		menu.mainmenu = Make("mainmenu", canvas);
		menu.rightPanal = Make("rightPanal", canvas);
		menu.quitpanel = Make("quitpanel", canvas, null, false);
		menu.settingpanel = Make("settingpanel", canvas, null, false);
		menu.settingpanel.AddComponent<Animator>();
		menu.ButtonPressSound = Sound("ButtonPressSound");
		menu.SliderSound = Sound("SliderSound");
		menu.ToggleSound = Sound("ToggleSound");
		menu.instructions = Make("instructions", canvas, null, false);
		menu.splash = Make("splash", canvas);
		menu.LoadingText_L = Make("LoadingText_L", canvas);
		menu.LoadingText_R = Make("LoadingText_R", canvas);
		menu.loadingpanel_L = Make("loadingpanel_L", canvas, null, false);
		menu.loadingpanel_R = Make("loadingpanel_R", canvas, null, false);
		menu.LoadingRabbit = Make("LoadingRabbit", canvas);
		menu.DemoDogs = Make("DemoDogs", null, null, false);
		// These start with the tilt Selected image shown and the gamepad Normal image shown, so
		// tilt begins as the chosen control.
		menu.TiltNormal = Make("TiltNormal", menu.settingpanel, null, false);
		menu.TiltSelected = Make("TiltSelected", menu.settingpanel);
		menu.GamepadNormal = Make("GamepadNormal", menu.settingpanel);
		menu.GamepadSelected = Make("GamepadSelected", menu.settingpanel, null, false);
		menu.GameTitle = Make("GameTitle", canvas);
		menu.QuitPanalShowTarget = Make("QuitPanalShowTarget", canvas);
		menu.QuitPanalHideTarget = Make("QuitPanalHideTarget", canvas);
		// The quit panel starts inactive at the hide target, 800 below the origin.
		menu.QuitPanalHideTarget.transform.position = new Vector3(0f, -800f, 0f);
		menu.quitpanel.transform.position = menu.QuitPanalHideTarget.transform.position;
		menu.BetPopup = Make("BetPopup", canvas, null, false);
		menu.BetPopup.AddComponent<Animator>();
		menu.ComingSoonPopup = Make("ComingSoonPopup", canvas, null, false);
		menu.ComingSoonPopup.AddComponent<Animator>();
		Modules(menu, canvas);
		// The Settings outs write straight into the menu's fields.
		Settings(menu, menu.settingpanel, out menu.gamesound, out menu.bgmusic, out menu.simple, out menu.good, out menu.fantastic,
			out menu.AutoAttack, out menu.ManualAttack, out menu.senstivity);

		foreach (var levels in new[] { "RacingLevels", "HuntingLevels", "HuntingRaceLevels" })
			LevelSelect(levels, canvas);

		// A dog on the menu that looks at the point under the cursor.
		var ground = Make("Ground");
		// The ground gives the menu scene a collider 200 by 200, 0.1 thick, at the origin.
		ground.AddComponent<BoxCollider>().size = new Vector3(200f, 0.1f, 200f);
		var dog = Make("MenuDog");
		dog.transform.position = new Vector3(0f, 0f, 5f);
		// The dog is rotated 180 degrees to face −z, toward the camera at (0, 3, −10).
		dog.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		var spine = Make("Spine", dog);
		var neck = Make("Neck", spine);
		neck.transform.localPosition = new Vector3(0f, 1f, 0.5f);
		var head = Make("Head", neck);
		head.transform.localPosition = new Vector3(0f, 0.3f, 0.3f);
		var jaw = Make("Jaw", head);
		var look = dog.AddComponent<HeadLookController>();
		look.rootNode = dog.transform;
		// One bending segment runs from neck to head, and the jaw takes half the effect.
		look.segments = new[] { new BendingSegment { firstTransform = neck.transform, lastTransform = head.transform } };
		look.nonAffectedJoints = new[] { new NonAffectedJoints { joint = jaw.transform, effect = 0.5f } };
		Make("CursorHit").AddComponent<CursorHit>().headLook = look;
	}

	// The round chooser, the same in the menu and the kennel: a module for each kind of round with its
	// bets, an image for each, and the Play button.
	static void Modules(MonoBehaviour script, GameObject panel)
	{
		// Only DefaultImage starts active; the modules, the other images, the Play button and each
		// module's bets start hidden, with the bets under their own module.
		GameObject Hidden(string name, GameObject parent) => Make(name, parent, null, false);
		var racing = Hidden("RacingModule", panel);
		var hunting = Hidden("HuntingModule", panel);
		var huntingRace = Hidden("HuntingRaceModule", panel);
		Wire(script, new
		{
			PlayButton = Hidden("PlayButton", panel), RacingModule = racing, HuntingModule = hunting, HuntingRaceModule = huntingRace,
			DefaultImage = Make("DefaultImage", panel), RacingImage = Hidden("RacingImage", panel), HuntingImage = Hidden("HuntingImage", panel),
			HuntingRaceImage = Hidden("HuntingRaceImage", panel), RacingBets = Hidden("RacingBets", racing), HuntingBets = Hidden("HuntingBets", hunting),
			HuntingRaceBets = Hidden("HuntingRaceBets", huntingRace),
		});
	}

	// The settings panel's toggles and sensitivity slider, which call the script's methods as their On Value
	// Changed events would. The quality toggles, and the attack toggles, each form one toggle group.
	static void Settings(MonoBehaviour script, GameObject panel, out Toggle sound, out Toggle music, out Toggle simple, out Toggle good, out Toggle fantastic,
		out Toggle autoAttack, out Toggle manualAttack, out Slider sensitivity)
	{
		// isOn is set before any listener is attached, so building the panel sends no messages.
		// Sound, music, fantastic and auto attack start on, while simple, good and manual attack
		// start off.
		Toggle On(string name) { var t = Add<Toggle>(name, panel); t.isOn = true; return t; }
		sound = On("GameSoundToggle");
		music = On("MusicToggle");
		simple = Add<Toggle>("SimpleToggle", panel);
		good = Add<Toggle>("GoodToggle", panel);
		fantastic = On("FantasticToggle");
		autoAttack = On("AutoAttackToggle");
		manualAttack = Add<Toggle>("ManualAttackToggle", panel);
		sensitivity = Add<Slider>("SenstivitySlider", panel);
		sensitivity.value = 0.5f;
		// These listeners send only the method name, not the toggle's or slider's new value.
		sound.onValueChanged.AddListener(on => script.SendMessage("gameSoundToggle"));
		music.onValueChanged.AddListener(on => script.SendMessage("bgmusicToggle"));
		sensitivity.onValueChanged.AddListener(v => script.SendMessage("ChangeSenstivity"));
		void Group(string method, params Toggle[] toggles)
		{
			// Each call adds a separate ToggleGroup to the same panel, so the quality and attack
			// toggles form two independent groups.
			var group = panel.AddComponent<ToggleGroup>();
			for (int i = 0; i < toggles.Length; i++)
			{
				// choice is copied inside the loop so each listener keeps its own number: simple
				// 1, good 2, fantastic 3, auto attack 1, manual attack 2. A message goes out only
				// when a toggle turns on, so the toggle that turns off sends nothing.
				int choice = i + 1;
				toggles[i].group = group;
				toggles[i].onValueChanged.AddListener(on => { if (on) script.SendMessage(method, choice); });
			}
		}
		Group("gameQuality", simple, good, fantastic);
		Group("AutoAttackToggle", autoAttack, manualAttack);
	}

	static void LevelSelect(string name, GameObject canvas)
	{
		var levels = Make(name, canvas).AddComponent<LevelController>();
		var panel = levels.LevelPanel = Make(name + "Panel", levels.gameObject);
		levels.loadingpanel = Make(name + "Loading", levels.gameObject, null, false);
		levels.LoadingRabbit = Make(name + "LoadingRabbit", levels.loadingpanel);
		levels.loadingbar = Add<Slider>(name + "LoadingBar", levels.loadingpanel);
		levels.LevelPage = Many(name + "Page", 5, panel);
		levels.LocksPage = Many(name + "LocksPage", 5, panel);
		levels.center = Make(name + "Center", panel).transform;
		levels.left = Make(name + "Left", panel).transform;
		// The left and right anchors sit 1000 to either side of the centre.
		levels.left.position = new Vector3(-1000f, 0f, 0f);
		levels.right = Make(name + "Right", panel).transform;
		levels.right.position = new Vector3(1000f, 0f, 0f);
		levels.next = Add<Button>(name + "Next", panel);
		levels.previous = Add<Button>(name + "Previous", panel);
		// Twenty locks spread over the five lock pages at four per page (i / 4): locks 0–3 go on
		// page 0 and locks 16–19 on page 4.
		levels.locks = Enumerable.Range(0, 20).Select(i => Add<Image>(name + "Lock" + i, levels.LocksPage[i / 4])).ToArray();
	}

	static void DogSelection()
	{
		var kennel = Make("DogSelection").AddComponent<DogSelection>();
		// Music starts the clip playing, and then this AudioSource is disabled.
		Music(kennel.gameObject).enabled = false;
		var rig = kennel.cam = Make("CameraRig");
		kennel.CamAnim = rig.AddComponent<Animator>();
		kennel.MainCamera = Camera("MainCamera", rig);
		var canvas = Make("Canvas");

		kennel.backBtn = Make("backBtn", canvas, null, false);
		kennel.playBtn = Make("playBtn", canvas, null, false);
		kennel.nBtn = Make("nBtn", canvas, null, false);
		kennel.pBtn = Make("pBtn", canvas, null, false);
		kennel.nextbtn = kennel.nBtn.AddComponent<Button>();
		kennel.previousbtn = kennel.pBtn.AddComponent<Button>();
		kennel.Scr = Make("Scr", canvas, null, false);
		kennel.GameplayTypePanel = Make("GameplayTypePanel", canvas, null, false);
		kennel.ButtonPressSound = Sound("ButtonPressSound");
		kennel.DogBarking = Sound("DogBarking", 2f);
		kennel.loadingpanel = Make("loadingpanel", canvas, null, false);
		kennel.LoadingRabbit = Make("LoadingRabbit", kennel.loadingpanel);
		kennel.exitPanel = Make("exitPanel", canvas, null, false);
		kennel.exitPanel.AddComponent<Animator>();
		kennel.Buypopup = Make("Buypopup", canvas, null, false);
		kennel.Betpopup = Make("Betpopup", canvas, null, false);
		kennel.Dogpopup = Make("Dogpopup", canvas, null, false);
		foreach (var popup in new[] { kennel.Buypopup, kennel.Betpopup, kennel.Dogpopup }) popup.AddComponent<Animator>();
		Modules(kennel, kennel.GameplayTypePanel);
		kennel.totalCoins = Add<Text>("TotalCoins", canvas);

		// Seven dogs in their pens, each with a door, a price or upgrade panel and feature sliders.
		kennel.dogPrice = new[] { 500, 1000, 1500, 2000, 3000, 4000 };
		kennel.UpgradeCoinsAmount1 = new[] { 50, 100, 150, 200, 250, 300, 350 };
		kennel.UpgradeCoinsAmount2 = new[] { 100, 150, 200, 250, 300, 350, 400 };
		kennel.UpgradeCoinsAmount3 = new[] { 150, 200, 250, 300, 350, 400, 450 };
		var dogs = Many("Dog", 7, null);
		kennel.DogPositions = new Vector3[7];
		for (int i = 0; i < 7; i++)
		{
			// Dog i stands at x = 4i, and its camera position is 1.5 up and 4 toward −z, so dog 2
			// stands at (8, 0, 0) with position (8, 1.5, −4).
			dogs[i].transform.position = new Vector3(i * 4f, 0f, 0f);
			kennel.DogPositions[i] = new Vector3(i * 4f, 1.5f, -4f);
		}
		kennel.DogAnim = dogs.Select(d => d.AddComponent<Animator>()).ToArray();
		// Each dog's spline starts disabled with speed 2.
		kennel.DogsSpline = dogs.Select(d => { var s = d.AddComponent<splineMove>(); s.enabled = false; s.speed = 2f; return s; }).ToArray();
		kennel.DoorAnim = Many("Door", 7, null).Select(d => d.AddComponent<Animator>()).ToArray();
		kennel.canvas = Many("DogCanvas", 7, canvas);
		kennel.buy = Enumerable.Range(0, 7).Select(i => Make("buy" + i, kennel.canvas[i])).ToArray();
		kennel.selectDog = Enumerable.Range(0, 7).Select(i => Make("selectDog" + i, kennel.canvas[i], null, false)).ToArray();
		kennel.selectedDog = Enumerable.Range(0, 7).Select(i => Make("selectedDog" + i, kennel.canvas[i], null, false)).ToArray();
		// Only dog 0 starts with its upgrade button and upgrade price showing; dogs 1 to 6 show a
		// purchase price instead.
		kennel.upgrade = Enumerable.Range(0, 7).Select(i => Make("upgrade" + i, kennel.canvas[i], null, i == 0)).ToArray();
		foreach (var u in kennel.upgrade) u.AddComponent<Button>();
		kennel.PriceImage = Enumerable.Range(0, 7).Select(i => Make("PriceImage" + i, kennel.canvas[i], null, i > 0)).ToArray();
		kennel.UpgradePriceImage = Enumerable.Range(0, 7).Select(i => Make("UpgradePriceImage" + i, kennel.canvas[i], null, i == 0)).ToArray();
		kennel.PriceText = Enumerable.Range(0, 7).Select(i => Add<Text>("PriceText" + i, kennel.canvas[i])).ToArray();
		kennel.PriceText[0].text = kennel.UpgradeCoinsAmount1[0].ToString();
		// Dog 0 shows its first upgrade cost, 50, and dog i shows dogPrice[i − 1], so dog 3 shows
		// 1500.
		for (int i = 1; i < 7; i++) kennel.PriceText[i].text = kennel.dogPrice[i - 1].ToString();
		// Each feature slider starts at 0.3 + 0.05 × i, from 0.3 for dog 0 up to 0.6 for dog 6;
		// speed, stamina and mobility all get the same values.
		Slider[] Features(string name) => Enumerable.Range(0, 7).Select(i => { var s = Add<Slider>(name + i, kennel.canvas[i]); s.value = 0.3f + 0.05f * i; return s; }).ToArray();
		kennel.Speed = Features("Speed");
		kennel.Stamina = Features("Stamina");
		kennel.Mobility = Features("Mobility");
	}
}
