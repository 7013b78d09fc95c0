// The three gameplay scenes: the round's controller and UI, the player's rig, four opponent slots,
// the rabbit, the track with its distance points, win points and finish, and the spawners.
using System.Linq;
using SpeederRunGame;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static partial class Scenes
{
	// The track runs along +z; the player's lane is x = 0 and the opponents' lanes lie beside it.
	const float PointGap = 24f;
	/// <summary>
	/// Opponent a runs in lane Lanes[a], so AI1 is at x -1.2, AI2 at 1.2, AI3 at -2.4 and AI4 at
	/// 2.4. Lanes[1] also shifts the hurdle spline.
	/// </summary>
	static readonly float[] Lanes = { -1.2f, 1.2f, -2.4f, 2.4f };

	// Parts that the scripts of one scene share.
	class Round
	{
		/// <summary>
		/// The scene index, 2, 3 or 4, decides whether the rabbit or a goal is an opponent's
		/// target, whether there are win points and the coin spline, and where the hurdle spline
		/// starts.
		/// </summary>
		public int scene;
		/// <summary>
		/// rig's parent is the start point. Gameplay hands it to the controller, and Course hangs
		/// the splines under it.
		/// </summary>
		public GameObject rig, arrow;
		public PlayerDogController player;
		/// <summary>
		/// Track fills all four slots. Gameplay and Course read them afterwards, so Track must run
		/// first.
		/// </summary>
		public AIDogsRunning[] ai = new AIDogsRunning[4];
		/// <summary>
		/// Course reads the parent of element 0, which is the inactive DistancePoints0, to pass the
		/// whole group to the controller.
		/// </summary>
		public Transform[] distancePoints;
	}

	/// <summary>
	/// By default the box is a trigger; solid bodies such as the dogs and the walls pass trigger
	/// false.
	/// </summary>
	static BoxCollider Box(GameObject g, Vector3 size, bool trigger = true, bool enabled = true)
	{
		var b = g.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = trigger;
		b.enabled = enabled;
		return b;
	}

	static void Racing() => Gameplay(2);
	static void Hunting() => Gameplay(3);
	static void HuntingRace() => Gameplay(4);

	// Sets the named fields of a script from an object's like-named properties, as the inspector does.
	static void Wire(MonoBehaviour script, object values)
	{
		// Each public property of the anonymous object is matched by name to a public field of the
		// script. A name with no such field is skipped by the ?. operator, so one object can serve
		// both controller types and each keeps only the fields it has. A value of the wrong type
		// makes SetValue throw ArgumentException.
		foreach (var p in values.GetType().GetProperties())
			script.GetType().GetField(p.Name)?.SetValue(script, p.GetValue(values));
	}

	// The scene's controller, RacingGameplayController in scene 2 and HuntingGameplayController in
	// scenes 3 and 4, with what it finds or uses.
	static void Gameplay(int scene)
	{
		var round = new Round { scene = scene };
		var dogs = Make("ActiveAIDogs").AddComponent<ActiveAIDogs>();
		// Exactly one of race and hunt is non-null: scene 2 gets the racing controller, and scenes
		// 3 and 4 both get HuntingGameplayController under different object names.
		var race = scene == 2 ? Make("RacingGameplayController").AddComponent<RacingGameplayController>() : null;
		var hunt = scene == 2 ? null : Make(scene == 3 ? "HuntingGameplayController" : "HuntingRaceGameplayController").AddComponent<HuntingGameplayController>();
		MonoBehaviour controller = race != null ? race : hunt;
		var ui = Make(scene == 3 ? "VR_CanvasHunting" : "VR_Canvas");
		var hud = Make("HUD");
		// The HUD texts are tagged so that scripts can look them up by tag.
		Add<Text>("Timer", hud).tag = "Timer";
		Add<Text>("LevelScore", hud).tag = "LevelScore";
		Add<Text>("LevelCoins", hud).tag = "LevelCoins";
		Add<Text>("CountDownRestart", hud);
		Make("PopUpCanvas", hud);
		// Scenes 2 and 3 take the first four panels (QuickWin, QuickLoss, BetWin, BetLoss), and
		// scene 4 takes all ten. Each panel is tagged with its own name and holds one Text per
		// word; an empty list gives a panel with no texts.
		foreach (var (tag, texts) in new[] { ("QuickWin", "reward coins score totalCoins totalScore"), ("QuickLoss", "coins score totalCoins totalScore"),
			("BetWin", "bet reward coins score totalCoins totalScore"), ("BetLoss", "bet coins score totalCoins totalScore"),
			("QuickWellPlayed", "reward coins score totalCoins totalScore"), ("BetWellPlayed", "bet reward coins score totalCoins totalScore"),
			("QuickBunnyHunting", ""), ("BetBunnyHunting", ""), ("QuickRaceComplete", ""), ("BetRaceComplete", "") }.Take(scene == 4 ? 10 : 4))
		{
			var panel = Make(tag + "Panel", hud, tag);
			foreach (var name in texts.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Add<Text>(name, panel);
		}
		var camera = Make("MainCamera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Animator>();
		var follow = camera.AddComponent<SmoothFollow>();
		Make("CountDown", hud, "CountDown");
		Make("DogsDemoCamera", null, "DogsDemo").AddComponent<Camera>();
		Make("CraneCamera", null, "CraneCamera").AddComponent<Camera>();
		Make("RaceCabin", null, "RaceCabin").AddComponent<Animator>();
		var particle = Host.Prefab(Make("Particle"));

		// G makes an untagged child of the HUD.
		GameObject G(string name, bool active = true) => Make(name, hud, null, active);
		var pause = G("pausepanel", false);
		var quit = G("quitpanel", false);
		var setting = G("settingpanel", false);
		// The controls returned here are handed to the controller by name in the Wire call at the
		// end.
		Settings(controller, setting, out var sound, out var music, out var simple, out var good, out var fantastic, out var autoAttack, out var manualAttack, out var sensitivity);
		var booster = Add<Slider>("Booster", hud);
		booster.value = 1f;
		var boostBtn = Add<Button>("BoostButton", hud);
		var resumeL = Add<Text>("ResumeDelayText_L", hud, false).gameObject;
		var resumeR = Add<Text>("ResumeDelayText_R", hud, false).gameObject;
		var targets = new[] { "SettingPanalShowTarget", "SettingPanalHideTarget", "PausePanalShowTarget", "PausePanalHideTarget", "QuitPanalShowTarget", "QuitPanalHideTarget" }
			.Select(n => G(n)).ToArray();
		// i takes the values 0, 2 and 4, so only the hide targets (1, 3 and 5) move down to y
		// -800, while the show targets stay at the origin.
		for (int i = 0; i < 6; i += 2) targets[i + 1].transform.position = new Vector3(0f, -800f, 0f);
		// The gamepad object starts inactive, and it holds both controller references, one of
		// which is null.
		var gamepad = Make("GamepadController", null, null, false).AddComponent<GamePadController>();
		gamepad.racing = race;
		gamepad.hunting = hunt;
		var bgMusic = Make("BGmusic");
		Music(bgMusic);
		var counter = Make("ScoreCounterSound");
		// 4410 samples at 44100 Hz make a 0.1-second clip.
		counter.AddComponent<AudioSource>().clip = AudioClip.Create("counter", 4410, 1, 44100, false);
		var boostPopup = G("BoostPopup", false);
		var comboPopup = G("ComboPopup", false);
		var bunnyHuntedPopup = G("BunnyHuntedPopup", false);
		var speedParticle = Host.Prefab(Make("SpeedParticle"));

		// The order matters: Track fills round.rig, player, arrow and ai, which Course and the
		// four AIDog lines below then read.
		Track(round, hunt, particle, camera, follow, ui, hud, boostPopup, comboPopup, bunnyHuntedPopup, speedParticle);
		Course(round, race, hunt);
		dogs.AIDog1 = new[] { round.ai[0].gameObject };
		dogs.AIDog2 = new[] { round.ai[1].gameObject };
		dogs.AIDog3 = new[] { round.ai[2].gameObject };
		dogs.AIDog4 = new[] { round.ai[3].gameObject };

		var start = new[] { round.rig.transform.parent.gameObject };
		// In scene 3 the start goes to HuntingStartPoint and StartPoints is null; in scenes 2 and
		// 4 it is the other way round. Properties such as simple and good take their names from
		// the variables.
		Wire(controller, new
		{
			playerController = new[] { round.player },
			StartPoints = scene == 3 ? null : start, HuntingStartPoint = scene == 3 ? start : null,
			HuntingWaypoints = new[] { Make("HuntingWaypoints0", null, null, false) }, HuntingRaceWaypoints = new[] { Make("HuntingRaceWaypoints0", null, null, false) },
			pausepanel = pause, quitpanel = quit, settingpanel = setting, ResumeDelayText_L = resumeL, ResumeDelayText_R = resumeR,
			ButtonPressSound = Sound("ButtonPressSound"), ToggleSound = Sound("ToggleSound"), SliderSound = Sound("SliderSound"),
			BoostSound = Sound("BoostSound"), LoseSound = Sound("LoseSound"), WinSound = Sound("WinSound"),
			CountDownSound = Sound("CountDownSound"), ScoreCounterSound = counter, BGmusic = bgMusic,
			BoostPopup = boostPopup, ComboPopup = comboPopup, BunnyHuntedPopup = bunnyHuntedPopup, speedParticle = speedParticle,
			walkButton = G("walkButton"), TiltNormal = G("TiltNormal"), TouchNormal = G("TouchNormal"), TiltSelected = G("TiltSelected"),
			TouchSelected = G("TouchSelected"), GamepadNormal = G("GamepadNormal"), GamepadSelected = G("GamepadSelected"), GamepadController = gamepad.gameObject,
			SettingPanalShowTarget = targets[0], SettingPanalHideTarget = targets[1], PausePanalShowTarget = targets[2],
			PausePanalHideTarget = targets[3], QuitPanalShowTarget = targets[4], QuitPanalHideTarget = targets[5],
			senstivity = sensitivity, Booster = booster, boostBtn = boostBtn, autoattackbtn = Add<Button>("AttackButton", hud, false),
			simple, good, fantastic, gamesound = sound, bgmusic = music, AutoAttack = autoAttack, ManualAttack = manualAttack,
		});
	}

	// The start point with the player's rig, the opponents, the rabbit, the distance points, the
	// win points and the finish, and the spawners on their splines.
	static void Track(Round round, HuntingGameplayController hunt, GameObject particle, GameObject camera,
		SmoothFollow follow, GameObject ui, GameObject hud, GameObject boostPopup, GameObject comboPopup, GameObject bunnyHuntedPopup, GameObject speedParticle)
	{
		var jumpSound = Sound("JumpSound");
		var hitSound = Sound("HitSound");
		var pickupSound = Sound("PickupSound");

		// The rabbit rides the bunny's spline ahead of the dogs; each opponent chases a point beside it.
		var bunny = Make("bunny", null, "Enemy");
		bunny.transform.position = new Vector3(0f, 0f, 4f);
		var body = Make("Rabbit", bunny);
		var rabbit = body.AddComponent<RabbitScript>();
		rabbit.rabbitSpline = bunny.AddComponent<splineMove>();
		var rabbitCol = body.AddComponent<CapsuleCollider>();
		// A small trigger capsule, which is also handed to the player as rabbitCol.
		rabbitCol.radius = 0.15f;
		rabbitCol.height = 0.5f;
		rabbitCol.isTrigger = true;
		rabbit.RabitAnim1 = Make("RabbitIdle", body).AddComponent<Animator>();
		rabbit.RabitAnim2 = Make("RabbitRun", body).AddComponent<Animator>();
		// Only the idle animator starts enabled; the run animator and its skin renderer start
		// disabled.
		rabbit.RabitAnim2.enabled = false;
		Make("RabbitSkin", rabbit.RabitAnim2.gameObject).AddComponent<SkinnedMeshRenderer>().enabled = false;
		rabbit.rabbitTarget = Make("RabbitTarget", bunny);
		rabbit.DroppingRabbit = Make("DroppingRabbit");
		rabbit.can = Make("RabbitCan");
		rabbit.HuntingGameplay = hunt;

		// The player's rig: seven dogs, each a simple and a cycle model.
		var start = Make("StartPoint0", null, null, false);
		var rig = round.rig = Make("PlayerRig", start, "PlayerController");
		var player = round.player = rig.AddComponent<PlayerDogController>();
		player.srgcontroller = rig.AddComponent<SRGGameController>();
		Make("ParticleHolder", rig, "Particle");
		// All the per-dog arrays below have n entries and are index-aligned: entry i of each
		// belongs to player.dogs[i].
		int n = 7;
		// All seven dogs start inactive and are then tagged Player.
		player.dogs = Many("PlayerDog", n, rig, false);
		foreach (var dog in player.dogs) dog.tag = "Player";
		player.SimpleDogs = new GameObject[n]; player.CycleDogs = new GameObject[n];
		player.SimpleDogAnim = new Animator[n]; player.CycleDogAnim = new Animator[n];
		player.AutoForce = new BoxCollider[n]; player.AutoForceCycle = new BoxCollider[n];
		player.attackColliderSimpleDog = new CapsuleCollider[n]; player.attackColliderCycleDog = new CapsuleCollider[n];
		player.deadRabbit = new GameObject[n]; player.deadRabbitCycle = new GameObject[n];
		player.WinActionCamera = new GameObject[n]; player.Canvas = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			var dog = player.dogs[i];
			dog.AddComponent<AudioSource>().clip = AudioClip.Create("run", 44100, 1, 44100, false);
			var simple = player.SimpleDogs[i] = Make("SimpleDog" + i, dog, "PlayerDog");
			player.SimpleDogAnim[i] = simple.AddComponent<Animator>();
			// Both models get solid boxes; the cycle model's box is longer, 1.6 against 1.2, and
			// the cycle model starts inactive with its own tag.
			Box(simple, new Vector3(0.6f, 1f, 1.2f), false);
			var cycle = player.CycleDogs[i] = Make("CycleDog" + i, dog, "PlayerCycleDog", false);
			player.CycleDogAnim[i] = cycle.AddComponent<Animator>();
			Box(cycle, new Vector3(0.6f, 1f, 1.6f), false);
			// Both models get the same three children; the flag in each tuple picks which array of
			// each pair receives them.
			foreach (var (model, cycleModel) in new[] { (simple, false), (cycle, true) })
			{
				var attack = Make("PlayerDogAttack", model, "PlayerDogAttack").AddComponent<CapsuleCollider>();
				// The attack capsule sits 1.5 ahead of the dog and starts disabled; the AutoForce
				// trigger below also starts disabled.
				attack.center = new Vector3(0f, 0f, 1.5f);
				attack.isTrigger = true;
				attack.enabled = false;
				var force = Box(Make("AutoForce", model, "AddAutoForce"), new Vector3(1f, 1f, 2f), true, false);
				var dead = Make("DeadRabbit", model, null, false);
				if (cycleModel) { player.attackColliderCycleDog[i] = attack; player.AutoForceCycle[i] = force; player.deadRabbitCycle[i] = dead; }
				else { player.attackColliderSimpleDog[i] = attack; player.AutoForce[i] = force; player.deadRabbit[i] = dead; }
			}
			// The hit box is added to the simple model only, not to the cycle model.
			var bump = Make("PlayerDogHitted", simple);
			bump.AddComponent<PlayerDogHitted>().hitsound = hitSound;
			Box(bump, new Vector3(0.6f, 1f, 1.4f));
			player.WinActionCamera[i] = Make("WinActionCamera", dog, null, false);
			player.WinActionCamera[i].AddComponent<Camera>();
			player.Canvas[i] = Make("PlayerWinCanvas" + i, dog, null, false);
			Box(Make("Board", player.Canvas[i]), Vector3.one, true, false);
		}
		// targets holds the dogs' transforms in the same order as dogs.
		player.targets = player.dogs.Select(d => d.transform).ToArray();
		player.VR_Canvas = ui;
		player.RabbitTarget = body;
		player.RaceStartPoint = Make("RaceStartPoint");
		player.ComboPopup = comboPopup; player.BoostPopup = boostPopup; player.BunnyHuntedPopup = bunnyHuntedPopup;
		player.ComboSound = Sound("ComboSound"); player.BoostSound = Sound("BoostSound");
		// The announcement clip lasts 3 seconds; the other sounds keep the 1-second default.
		player.GameStartAnnouncmentSound = Sound("GameStartAnnouncmentSound", 3f); player.RunNowWistleSound = Sound("RunNowWistleSound");
		player.CrowdSound1 = Make("CrowdSound1"); player.CrowdSound1.AddComponent<AudioSource>();
		player.DogsGrowling = Make("DogsGrowling"); player.DogsGrowling.AddComponent<AudioSource>();
		player.jumpsound = jumpSound;
		player.particle = particle;
		player.MainCamera = camera;
		player.speedParticle = speedParticle;
		player.BoosterMain = Make("BoosterMain", hud);
		player.pickupStatus = Add<Slider>("PickupStatus", hud, false);
		player.distanceMeter = Add<Slider>("DistanceMeter", hud);
		player.smoothFollow = follow;
		player.rabbitCol = rabbitCol;
		// The arrow starts inactive under the rig, and its MeshRenderer is what DirectionalArrow
		// is given to drive.
		var arrow = round.arrow = Make("DirectionalArrow", rig, "DirectionalArrow", false);
		arrow.AddComponent<DirectionalArrow>().arrow = arrow.AddComponent<MeshRenderer>();
		player.DirectionalArrow = arrow;
		var touch = Make("TouchControl").AddComponent<touchcontrolScript>();
		touch.playerController = player;
		touch.jumpsound = jumpSound;
		touch.SimpleDogAnim = player.SimpleDogAnim;
		touch.CycleDogAnim = player.CycleDogAnim;
		var turns = Make("ButtonController").AddComponent<ButtonController>();
		turns.playerDog = rig;

		// Distance points every PointGap along the track, each counting the dogs that pass.
		var distance = Make("DistancePoints0", null, null, false);
		// Twelve points at z = i × 24, that is 24, 48 and so on up to 288. They sit under the
		// inactive DistancePoints0, and each is a 20-wide trigger that spans every lane.
		round.distancePoints = Enumerable.Range(1, 12).Select(i =>
		{
			var point = Make("DistancePoint" + i, distance);
			point.transform.position = new Vector3(0f, 0f, i * PointGap);
			point.AddComponent<DistanceController>();
			Box(point, new Vector3(20f, 4f, 0.5f));
			return point.transform;
		}).ToArray();
		// The player and each opponent are given this same array.
		player.distancepoints = round.distancePoints;

		// The four opponents, each in its own slot.
		for (int a = 0; a < 4; a++)
		{
			// k counts from 1, giving names and tags such as AI1 and dog1 up to AI4 and dog4.
			int k = a + 1;
			var ai = Make("AI" + k, null, "dog" + k, false);
			ai.transform.position = new Vector3(Lanes[a], 0f, 0f);
			var dog = round.ai[a] = ai.AddComponent<AIDogsRunning>();
			ai.AddComponent<NavMeshAgent>();
			ai.AddComponent<AudioSource>().clip = AudioClip.Create("run", 44100, 1, 44100, false);
			dog.SimpleAIDogAnim = ai.AddComponent<Animator>();
			// The opponent's body is a solid box; its attack capsule, radius 1.3 and 1 ahead,
			// stays enabled, unlike the player's.
			Box(ai, new Vector3(0.6f, 1f, 1.2f), false);
			dog.SimpleAIDog = Make("SimpleAIDog", ai);
			dog.CycleAIDog = Make("CycleAIDog", ai, "dog" + k + "Cycle", false);
			dog.CycleDogAnim = dog.CycleAIDog.AddComponent<Animator>();
			var attack = Make("AIDog" + k + "Attack", ai, "AIDog" + k + "Attack").AddComponent<CapsuleCollider>();
			attack.center = new Vector3(0f, 0f, 1f);
			attack.radius = 1.3f;
			attack.isTrigger = true;
			dog.dog = Make("AIParticle", ai, "AIDog" + k + "Particle");
			var bump = Make("Dog" + k + "Hitted", ai);
			Box(bump, new Vector3(0.6f, 1f, 1.4f));
			// The hit script's type is looked up by name, Dog1Hitted to Dog4Hitted, in
			// Assembly-CSharp, and Wire gives it the shared hit sound.
			Wire((MonoBehaviour)bump.AddComponent(System.Type.GetType("Dog" + k + "Hitted, Assembly-CSharp")), new { hitsound = hitSound });
			dog.deadRabbit = Make("DeadRabbit", ai, null, false);
			dog.CycledeadRabbit = Make("CycleDeadRabbit", dog.CycleAIDog, null, false);
			dog.WinActionCamera = Make("WinActionCamera", ai, null, false);
			dog.WinActionCamera.AddComponent<Camera>();
			dog.MainCamera = camera;
			dog.Canvas = Make("AIWinCanvas", ai, null, false);
			Box(Make("Board", dog.Canvas), Vector3.one, true, false);
			dog.RabbitTarget = Make("AI" + k + "RabbitTarget", bunny);
			// Each rabbit target rides under the bunny in the opponent's lane at the bunny's z, so
			// AI3's target sits at (-2.4, 0, 4). temp starts at the same spot.
			dog.RabbitTarget.transform.position = new Vector3(Lanes[a], 0f, bunny.transform.position.z);
			dog.temp = Make("AI" + k + "Temp", bunny);
			dog.temp.transform.position = dog.RabbitTarget.transform.position;
			dog.rabbit = body;
			dog.RaceStartPoint = Make("AI" + k + "StartPoint");
			// Each opponent's start point is its own lane at z 0.
			dog.RaceStartPoint.transform.position = ai.transform.position;
			dog.jumpSound = jumpSound;
			dog.particle = particle;
			dog.distanceMeter = Add<Slider>("AI" + k + "Meter", hud);
			dog.distancepoints = round.distancePoints;
			// In the hunt the opponents chase the rabbit; in the races they run for the line.
			var goal = Make("AI" + k + "Goal");
			// The goal is 200 down the opponent's own lane; only scene 3 targets the rabbit
			// instead.
			goal.transform.position = new Vector3(Lanes[a], 0f, 200f);
			ai.AddComponent<NavMeshScript>().Target = round.scene == 3 ? dog.RabbitTarget.transform : goal.transform;
		}
		rabbit.enemy1 = new[] { round.ai[0].gameObject };
		rabbit.enemy2 = new[] { round.ai[1].gameObject };
		rabbit.enemy3 = new[] { round.ai[2].gameObject };
		rabbit.enemy4 = new[] { round.ai[3].gameObject };
		rabbit.playerDog = rig;
	}

	// Win points, one for each speed band, with the finish just after each; the spawners and the
	// items they drop; a few moving pieces beside the track.
	static void Course(Round round, RacingGameplayController race, HuntingGameplayController hunt)
	{
		var pickupSound = Sound("PickupSound");
		var coinParticle = Host.Prefab(Make("CoinParticle"));
		var finishCanvas = Make("Canvas");
		// Scene 3 has no win points. The others get points at distance marks 5, 8, 10 and 12, each
		// 0.5 short of that mark: for example 5 × 24 − 0.5 = 119.5 and 12 × 24 − 0.5 = 287.5. They
		// are created inactive.
		var winPoints = (round.scene == 3 ? new int[0] : new[] { 5, 8, 10, 12 }).Select(p =>
		{
			var point = Make("WinPoint" + p, null, null, false);
			point.transform.position = new Vector3(0f, 0f, p * PointGap - 0.5f);
			Box(point, new Vector3(20f, 4f, 0.5f));
			// Each win point gets both controllers, one of them null, and all four share one
			// finish canvas.
			var win = point.AddComponent<RaceWinController>();
			win.playerdogRacing = race;
			win.playerdogHunting = hunt;
			win.AIDog1 = new[] { round.ai[0] }; win.AIDog2 = new[] { round.ai[1] }; win.AIDog3 = new[] { round.ai[2] }; win.AIDog4 = new[] { round.ai[3] };
			win.player = round.player;
			win.DirectionalArrow = round.arrow;
			win.Canvas = finishCanvas;
			var finish = Make("Finish", point, "FinishPoint");
			// The finish sits 3 past its win point, so the first finish is at z 122.5.
			finish.transform.localPosition = new Vector3(0f, 0f, 3f);
			Box(finish, new Vector3(20f, 4f, 0.5f));
			finish.AddComponent<CanvasScript>();
			return point;
		}).ToArray();
		// The destroyer is active in every scene but 3, and sits at 5 × 24 − 4 = 116, before the
		// first win point. Its RaceWinController gets no fields set.
		var destroyer = Make("SpawnerDestroy", null, null, round.scene != 3);
		destroyer.transform.position = new Vector3(0f, 0f, 5 * PointGap - 4f);
		Box(destroyer, new Vector3(20f, 4f, 0.5f));
		destroyer.AddComponent<RaceWinController>();

		// A pickup: a spinning trigger whose script, BoneScript or SpeedBoosterController, picks the reward.
		GameObject Item<T>(string name, string tag) where T : MonoBehaviour
		{
			var item = Make(name, null, tag);
			Box(item, new Vector3(1f, 1f, 1f));
			item.AddComponent<Rotation>();
			// The anonymous object offers PickupSound, coinParticle and particle, and Wire sets
			// whichever of these fields the chosen script has. The finished item is returned as a
			// prefab.
			Wire(item.AddComponent<T>(), new { PickupSound = pickupSound, coinParticle, particle = coinParticle });
			return Host.Prefab(item);
		}
		var coins = new[] { Item<BoneScript>("Coin", "coin"), Item<BoneScript>("SmallBone", "smallbone") };
		var pickups = new[] { Item<SpeedBoosterController>("SpeedBooster", "speedbooster"), Item<SpeedBoosterController>("Cycle", "cycle") };

		// A hurdle with its jump triggers beside it, outside the hurdle's own rigidbody.
		var hurdleSet = Make("HurdleSet");
		var hurdle = Make("Hurdle", hurdleSet);
		var hit = hurdle.AddComponent<HitHurdle>();
		hit.HitHurdleSound = Sound("HitHurdleSound");
		hit.PlayerHitHurdleSound = Sound("PlayerHitHurdleSound");
		// The triggers are siblings of the hurdle, not its children. PerfectJump sits 1.5 ahead
		// and JumpIndicator 1.5 behind, and the indicator's two points lie 3 to either side of it.
		hurdle.AddComponent<Rigidbody>().useGravity = false;
		var hurdleCol = hurdle.AddComponent<CapsuleCollider>();
		hurdleCol.isTrigger = true;
		hurdleCol.radius = 0.4f;
		var perfect = Make("PerfectJump", hurdleSet);
		perfect.transform.localPosition = new Vector3(0f, 0f, 1.5f);
		Box(perfect, new Vector3(1f, 1f, 0.5f));
		var jump = perfect.AddComponent<PlayerDogPerfectJump>();
		jump.PerfectPopup = Host.Prefab(Make("PerfectPopup"));
		jump.PerfectSound = Sound("PerfectSound");
		perfect.AddComponent<AIDogsJumpIndicator>();
		var indicator = Make("JumpIndicator", hurdleSet);
		indicator.transform.localPosition = new Vector3(0f, 0f, -1.5f);
		Box(indicator, new Vector3(1f, 1f, 0.5f));
		var mover = indicator.AddComponent<AIDogsJumpIndicator>();
		mover.point1 = Make("Point1", hurdleSet);
		mover.point1.transform.localPosition = new Vector3(-3f, 0f, -1.5f);
		mover.point2 = Make("Point2", hurdleSet);
		mover.point2.transform.localPosition = new Vector3(3f, 0f, -1.5f);
		// The set becomes a prefab only after all its children are built, so spawned copies
		// include them.
		Host.Prefab(hurdleSet);

		// A spline carries each spawner ahead of the dogs; five lanes each. The splines wait under the
		// start point, which the controller switches on once it has set the spawners' timings.
		// Each spline starts far enough behind to pass the dogs just before its first drop.
		splineMove Spline(string name, float z, string tag = null)
		{
			// The spline is parented to the start point, so it stays inactive with it. The world z
			// is set after parenting; since the start point sits at the origin, this equals the
			// local z.
			var spline = Make(name, round.rig.transform.parent.gameObject, tag).AddComponent<splineMove>();
			spline.transform.position = new Vector3(0f, 0f, z);
			return spline;
		}
		// Each lane sits at x = (i − 2) × 1.2, that is −2.4, −1.2, 0, 1.2 and 2.4, covering the
		// player's lane and the four opponent lanes. Three sets are made: live spawners under the
		// ActiveSpawner, root copies turned into prefabs, and backups that are bare transforms
		// with no tag, collider or script.
		ActiveSpawner Lanes5(splineMove spline, string name, System.Func<GameObject, MonoBehaviour> script, string tag)
		{
			var active = Make(name, spline.gameObject).AddComponent<ActiveSpawner>();
			GameObject Lane(int i, GameObject parent, bool spawner)
			{
				// A lane is active only when it has no parent, so the live spawners and the
				// backups start inactive while the prefab copies start active.
				var lane = Make(name + (spawner ? "Lane" : "Backup") + i, parent, spawner ? tag : null, parent == null);
				lane.transform.localPosition = new Vector3((i - 2) * 1.2f, 0f, 0f);
				if (!spawner) return lane;
				Box(lane, new Vector3(0.5f, 0.5f, 0.5f));
				script(lane);
				return lane;
			}
			active.Spawner = Enumerable.Range(0, 5).Select(i => Lane(i, active.gameObject, true)).ToArray();
			active.spawnerPrefebs = Enumerable.Range(0, 5).Select(i => Host.Prefab(Lane(i, null, true))).ToArray();
			active.SpawnerBackups = Enumerable.Range(0, 5).Select(i => Lane(i, active.gameObject, false).transform).ToArray();
			return active;
		}
		var coinSpline = round.scene == 3 ? null : Spline("CoinSpline0", -36f);
		// In scene 3 coinSpline is null, so no coin spawners are built and the Wire call below
		// passes arrays holding null.
		if (coinSpline != null) Lanes5(coinSpline, "CoinSpawner", g => { var c = g.AddComponent<CoinSpawner>(); c.itemsToSpawn = coins; return c; }, null);
		var pickupSpline = Spline("PickupSpline0", -48f);
		Lanes5(pickupSpline, "PickUpSpawner", g => { var c = g.AddComponent<PickUpSpawner>(); c.itemsToSpawn = pickups; return c; }, "PickupSpawner");
		// The hurdle spline starts at z −30 in scene 3 and −48 otherwise. It runs in one lane at x
		// 1.2 and carries the HurdlesSpawner and a small trigger itself.
		var hurdleSpline = Spline("HurdlesSpline0", round.scene == 3 ? -30f : -48f, "HurdleSpawner");
		hurdleSpline.transform.position += new Vector3(Lanes[1], 0f, 0f);
		hurdleSpline.gameObject.AddComponent<HurdlesSpawner>().itemsToSpawn = new[] { hurdleSet };
		Box(hurdleSpline.gameObject, new Vector3(0.5f, 0.5f, 0.5f));

		// The two solid walls are centred at z 95 and are 210 long, so they span z −10 to 200.
		// Their inner faces at x ±3.5 lie outside the outermost lanes at ±2.4.
		foreach (var side in new[] { -5.5f, 5.5f })
		{
			var wall = Make("Wall", null, "wall");
			wall.transform.position = new Vector3(side, 0f, 95f);
			Box(wall, new Vector3(4f, 3f, 210f), false);
		}
		var cart = Make("MovingCart");
		// The cart starts at z 20 and its target is at z 30, both at x 8, outside the right wall.
		cart.transform.position = new Vector3(8f, 0f, 20f);
		var cartTarget = Make("CartTarget");
		cartTarget.transform.position = new Vector3(8f, 0f, 30f);
		cart.AddComponent<MOveScript>().target = cartTarget;
		Make("Crowd").AddComponent<LookAt>();
		Make("RestartScene").AddComponent<PopulationEngine.RestartScene>();
		Make("Crane", null, "Crane");

		// Whichever controller exists receives these fields. Each keeps only the names it
		// declares, such as the hunting spline names for the hunting controller.
		Wire((MonoBehaviour)race ?? hunt, new
		{
			WinPoint1 = winPoints, DistancePoints = new[] { round.distancePoints[0].parent.gameObject },
			CoinSpline = new[] { coinSpline }, PickupSpline = new[] { pickupSpline }, HurdlesSpline = new[] { hurdleSpline },
			HuntingRaceCoinSpline = new[] { coinSpline }, HuntingRacePickupSpline = new[] { pickupSpline }, HuntingRaceHurdlesSpline = new[] { hurdleSpline },
			HuntingPickupSpline = new[] { pickupSpline }, HuntingHurdlesSpline = new[] { hurdleSpline },
		});
	}
}
