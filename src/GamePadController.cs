/*
 * Maps gamepad buttons to gameplay actions, passing them to the hunting or racing controller based
 * on the scene name cached at Start. The else-if chain handles at most one button per frame, in
 * the order A, B, X down, X up, Y, Button1. Pressing X picks the slow-run variant that matches the
 * player's mode. Releasing X releases all three variants.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePadController : MonoBehaviour {
	private Scene activeScene;
	public RacingGameplayController racing;
	public HuntingGameplayController hunting;
	public PlayerDogController player;
	// Use this for initialization
	void Start () {
		// Update compares against the scene that was active when this component started.
		activeScene=SceneManager.GetActiveScene ();
	}
	
	// Update is called once per frame
	void Update () {
		player=GameObject.FindGameObjectWithTag("PlayerController").GetComponent<PlayerDogController>();
			if (AButton ()) {
				player.JumpNow ();
			} else if (BButton ()) {
			// B attacks only when AutoAttack is 0 and a hunting scene is active.
			if (PlayerPrefs.GetInt ("AutoAttack") == 0 && (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")) {
					hunting.attack ();
				}
			} else if (XButton ()) {
			if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace") {
				  // If speedbooster and cycleDog are both true, the booster variant wins.
				  if (!player.speedbooster && !player.cycleDog) {
					 hunting.RunSlowPointerDown ();
				} else if (player.speedbooster) {
					hunting.RunBoosterSlowPointerDown ();
				}else if(player.cycleDog){
					hunting.RunCycleSlowPointerDown();
				}
			} else if(activeScene.name=="GameplayRacing"){
				if (!player.speedbooster && !player.cycleDog) {
					racing.RunSlowPointerDown ();
				} else if (player.speedbooster) {
					racing.RunBoosterSlowPointerDown ();
				}else if(player.cycleDog){
					racing.RunCycleSlowPointerDown();
				}
				}
			}else if (XbuttonUp ()) {
			if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace") {
				// All three releases are called no matter which press variant started, so
				// switching modes while holding X still ends the slow run.
				hunting.RunSlowPointerUp ();
				hunting.RunBoosterSlowPointerUp ();
				hunting.RunCycleSlowPointerUp ();
			} else if(activeScene.name=="GameplayRacing"){
				racing.RunSlowPointerUp ();
				racing.RunBoosterSlowPointerUp ();
				racing.RunCycleSlowPointerUp ();
			}
			} else if (YButton ()) {
			if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace") {
				// Y boosts only in hunting scenes, and racing ignores it.
				hunting.BoostNow ();
			}
			} else if (Button1 ()) {
				Debug.Log ("Pasued");
			}
	}
	/// <summary>
	/// Each helper returns true only on the frame the named Input Manager button changes state.
	/// </summary>
	public bool AButton()
	{
		return Input.GetButtonDown ("A_Button");
	}
	public bool BButton()
	{
		return Input.GetButtonDown ("B_Button");
	}
	public bool XButton()
	{
		return Input.GetButtonDown ("X_Button");
	}
	public bool XbuttonUp()
	{
		return Input.GetButtonUp ("X_Button");
	}
	public bool YButton()
	{
		return Input.GetButtonDown ("Y_Button");
	}
	public bool Button1()
	{
		return Input.GetButtonDown ("Button1");
	}
}
