/*
 * Runs one round of the hunting and hunting-race scenes. On its first Update it resets the static
 * round state, picks a random start point, sets spawner timings and win points from the saved dog
 * speed, and schedules the intro sequence: crane camera, dog demo camera, countdown beeps and race
 * timer. Every frame it copies saved settings into the pause and settings UI, slides the pause,
 * settings and quit panels, and runs the resume and restart countdowns. UI buttons call the public
 * methods, which mostly set flags on the PlayerDogController at index. WinRace and LossRace end
 * the round: they update TotalCoins and TotalScore in PlayerPrefs, show a result panel whose
 * numbers count up, and reload the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HuntingGameplayController : MonoBehaviour
{
    /// <summary>
    /// One controller per start point. Every input, attack and boost method works only on the entry
    /// at index, so this array must be as long as StartPoints in the race scene and as long as
    /// HuntingStartPoint in the hunting scene.
    /// </summary>
    public PlayerDogController[] playerController;
    /// <summary>
    /// The start-point, waypoint and distance arrays are indexed by the same random index.
    /// WinPoint1 to WinPoint4 belong to race start points 0 to 3, and each one holds four entries,
    /// one per speed band from 6–7 up to 9–10.
    /// </summary>
    public GameObject[] StartPoints, WinPoint1, WinPoint2, WinPoint3, WinPoint4, HuntingStartPoint, HuntingRaceWaypoints, HuntingWaypoints, DistancePoints;
    public GameObject DogsBox, Crane;
    public GameObject QuickBunnyHunted, BetBunnyHunted, QuickRaceCompleted, BetRaceCompleted, ResumeDelayText_L, ResumeDelayText_R, CountDown;
    public GameObject pausepanel, QuickWinPanel, BetWinPanel, QuickLossPanel, BetLossPanel, QuickWellPlayedPanel, BetWellPlayedPanel;
    public GameObject quitpanel,settingpanel,CountDownSound, BGmusic, ButtonPressSound, ToggleSound,SliderSound,BoostSound;
    public GameObject BoostPopup, ComboPopup, BunnyHuntedPopup,LoseSound,WinSound,ScoreCounterSound,speedParticle;
    public GameObject TiltNormal, TouchNormal, TiltSelected, TouchSelected, GamepadNormal, GamepadSelected, GamepadController;
    public GameObject SettingPanalShowTarget, SettingPanalHideTarget, PausePanalShowTarget, PausePanalHideTarget, QuitPanalShowTarget, QuitPanalHideTarget;
    public Text FPSCounterText, Timer, LevelScore;
    public Text BetPoints_Win, BetPoints_WellPlayed, BetPoints_Loss;
    public Text QuickWinPoints, QuickWellPlayedPoints, BetWinPoints, BetWellPlayedPoints, LevelCoins;
    public Text QuickLossCoins, QuickWellPlayedCoins, QuickWinCoins, BetLossCoins, BetWellPlayedCoins, BetWinCoins;
    public Text QuickWinLevelScore, QuickWellPlayedLevelScore, QuickLossLevelScore, BetWinLevelScore, BetLossLevelScore, BetWellPlayedLevelScore;
    public Text QuickWinTotalCoins, QuickWellPlayedTotalCoins, QuickLossTotalCoins, BetWinTotalCoins, BetWellPlayedTotalCoins, BetLossTotalCoins;
    public Text QuickWinTotalScore, QuickWellPlayedTotalScore, QuickLossTotalScore, BetWinTotalScore, BetWellPlayedTotalScore, BetLossTotalScore;
    /// <summary>
    /// Static fields are not reset when a scene loads, so a restart would carry over paused,
    /// rabbitHunted and score from the last round; the first-frame block in Update clears them
    /// again.
    /// </summary>
    public static bool paused, rabbitHunted;
    /// <summary>
    /// Raised one point per step by IncreaseScore, shown on the HUD every frame, and added to
    /// TotalScore once by WinRace or LossRace.
    /// </summary>
    public static int score;
    public Slider senstivity, Booster;
    public Toggle simple, good, fantastic, gamesound, bgmusic, AutoAttack, ManualAttack;
    public Button autoattackbtn;
    /// <summary>
    /// Seconds since the race timer started. It accumulates scaled deltaTime, so it stops while
    /// Time.timeScale is 0.
    /// </summary>
    private float GameTime;
    /// <summary>
    /// Seconds left on the "Restart In" label after a result. Counting starts only once
    /// InterstitialAd sets ShowCountDown.
    /// </summary>
    private float RestartTime = 10f;
    private float CurrentSpeed;
    /// <summary>
    /// index is the randomly chosen start point and selects the matching controller, splines and
    /// waypoints. coins counts the coins picked up this round and is added to TotalCoins at the
    /// end.
    /// </summary>
    public int index, coins;
    /// <summary>
    /// Only the bigbone pickup raises PickupPoints; nothing in this class reads it back.
    /// </summary>
    public int PickupPoints, RabbitHuntingReward, RaceWinReward;
    public Button boostBtn;

    public Scene activeScene;
    /// <summary>
    /// While once1 is false, the next Update runs the round setup. It is set to true at the end of
    /// that block, so the setup runs once per scene load.
    /// </summary>
    private bool once, once1;
    /// <summary>
    /// Becomes true 18 s into the round. Until then Update leaves the gamepad controller hidden,
    /// even when "Gamepad" is the saved controller.
    /// </summary>
    private bool activeCanvas;
    /// <summary>
    /// Becomes true 23 s into the round and starts the on-screen race timer in Update.
    /// </summary>
    private bool StartTime;
    private bool fillBooster, useBooster;
    /// <summary>
    /// Pairs of direction flags for the per-frame panel slides in Update. The setter methods keep
    /// each Show/Hide pair opposite, so a panel only ever moves toward one target.
    /// </summary>
    private bool ShowSettingPanal, HideSettingPanal, ShowPausePanal, HidePausePanal, ShowQuitPanal, HideQuitPanal;
    /// <summary>
    /// Spline movers for coins, pickups and hurdles, one per start point and indexed by index. They
    /// are nearly frozen at start-up and released to their real speed 18 s later.
    /// </summary>
    public SWS.splineMove[] HuntingRaceCoinSpline,HuntingRacePickupSpline,HuntingPickupSpline,HuntingRaceHurdlesSpline, HuntingHurdlesSpline;
    public GameObject MainCamera, CraneCamera,DogsDemoCamera;
    /// <summary>
    /// Set by ShowIncreamentalText while result numbers are counting up. Update uses it to play or
    /// pause ScoreCounterSound.
    /// </summary>
    private bool counting;
    /// <summary>
    /// ResumeDelayStart runs the on-screen "Resume in" countdown. ResumeDelayTime holds its
    /// remaining value, which falls by a fixed step per frame.
    /// </summary>
    private bool ResumeDelayStart;
    private float ResumeDelayTime;
    /// <summary>
    /// ShowCountDown starts the restart label countdown after a result. isPaused records that the
    /// quit dialog was opened over the pause panel, so that no() can go back to it.
    /// </summary>
    private bool ShowCountDown, isPaused; 

    private void Awake()
    {
    }
    /// <summary>
    /// Left empty. All round setup is in the first-frame block of Update, so the intro timeline is
    /// counted from the first Update.
    /// </summary>
    void Start()
	{
	}
    /// <summary>
    /// Waits 35 s of scaled time, then finds the crane and the race cabin by tag and deactivates
    /// them rather than destroying them. Pausing delays it by however long time is frozen.
    /// </summary>
    IEnumerator DestroyCrane()
    {
        
        yield return new WaitForSeconds(35f);
        // The lookup by tag replaces the inspector references. FindGameObjectWithTag only returns
        // active objects, so both must still be active after the 35 s wait.
        Crane = GameObject.FindGameObjectWithTag("Crane");
        DogsBox = GameObject.FindGameObjectWithTag("RaceCabin");
        
            Crane.SetActive(false);
            DogsBox.SetActive(false);
        
        

    }
    /// <summary>
    /// Runs 8 s into the round and hands the view from the crane camera to the dog demo camera. It
    /// then schedules SwitchCamera2 another 9 s later, at 17 s.
    /// </summary>
    void SwitchCamera()
    {
        CraneCamera.SetActive(false);
        DogsDemoCamera.SetActive(true);
        Invoke("SwitchCamera2", 9f);
    }
    /// <summary>
    /// At 17 s it turns the gameplay camera on and starts its jump animation before turning the
    /// demo camera off, so a camera is active at every point of the handover.
    /// </summary>
    void SwitchCamera2()
    {
        MainCamera.SetActive(true);
        PlayerCameraJump();
        DogsDemoCamera.SetActive(false);
    }
    /// <summary>
    /// Starts the race timer 23 s in, after the countdown beeps at about 18.7, 19.9, 21.1 and 22.3
    /// s.
    /// </summary>
    IEnumerator ActiveStartTime()
    {

        yield return new WaitForSeconds(23f);

        StartTime = true;

    }
    /// <summary>
    /// At 18 s it allows Update to show the gamepad controller, at the same time the spawner
    /// splines are released.
    /// </summary>
    IEnumerator CanvasActivation()
    {

        yield return new WaitForSeconds(18f);

        activeCanvas = true;

    }
    /// <summary>
    /// Race scene only. After 18 s it replaces the near-zero spline speeds set at start-up with
    /// speeds based on the dog's speed. It reads index and CurrentSpeed when it resumes, by which
    /// time the first-frame block has set both.
    /// </summary>
    IEnumerator HuntingRaceSpawnersDelay()
    {

        yield return new WaitForSeconds(18f);
        // Example: with CurrentSpeed 7 the coin spline moves at 9, the pickup spline at 10 and the
        // hurdle spline at 11, so each item stream runs a set amount faster than the dog.
        HuntingRaceCoinSpline[index].ChangeSpeed(CurrentSpeed+ 2f);
        HuntingRacePickupSpline[index].ChangeSpeed(CurrentSpeed+ 3f);
        HuntingRaceHurdlesSpline[index].ChangeSpeed(CurrentSpeed+ 4f);
    }
    /// <summary>
    /// Hunting scene only. Same as the race version but with no coin spline: pickups run at
    /// CurrentSpeed + 3 and hurdles at CurrentSpeed + 1.
    /// </summary>
    IEnumerator HuntingSpawnersDelay()
    {

        yield return new WaitForSeconds(18f);
       
        HuntingPickupSpline[index].ChangeSpeed(CurrentSpeed+ 3f);
       
        HuntingHurdlesSpline[index].ChangeSpeed(CurrentSpeed+ 1f);
        
    }

    /// <summary>
    /// Shows the countdown graphic at 18.5 s and hides it 5 s later through HideCountDown. Four
    /// beeps 1.2 s apart follow, the first 0.2 s after the graphic appears.
    /// </summary>
    IEnumerator StartCountDown()
    {
       
        yield return new WaitForSeconds(18.5f);
        CountDown.SetActive(true);
        // Invoke runs on scaled time, so pausing during the countdown also delays hiding it.
        Invoke("HideCountDown", 5f);
        yield return new WaitForSeconds(0.2f);

        // Each beep is a new instance of the sound prefab, destroyed after its clip length so the
        // copies do not build up. Unlike the other sounds, the beeps ignore the Sound setting.
        GameObject count1 = Instantiate(CountDownSound, transform.position, transform.rotation);
        Destroy(count1, count1.transform.GetComponent<AudioSource>().clip.length);
        yield return new WaitForSeconds(1.2f);
        GameObject count2 = Instantiate(CountDownSound, transform.position, transform.rotation);
        Destroy(count2, count2.transform.GetComponent<AudioSource>().clip.length);
        yield return new WaitForSeconds(1.2f);
        GameObject count3 = Instantiate(CountDownSound, transform.position, transform.rotation);
        Destroy(count3, count3.transform.GetComponent<AudioSource>().clip.length);
        yield return new WaitForSeconds(1.2f);
        GameObject count4 = Instantiate(CountDownSound, transform.position, transform.rotation);
        Destroy(count4, count4.transform.GetComponent<AudioSource>().clip.length);
        

    }
    void HideCountDown()
    {
        CountDown.SetActive(false);
    }

    /// <summary>
    /// Every Play…Sound helper works the same way. If the saved Sound value is 1, it spawns a copy
    /// of the sound prefab at this object and destroys the copy when its clip ends. Any other
    /// value, including a missing key read as 0, plays nothing.
    /// </summary>
    void PlayButtonPressSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(ButtonPressSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    void PlayToggleSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(ToggleSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    void PlaySliderSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(SliderSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    void PlayBoostSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(BoostSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    void PlayLoseSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(LoseSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    void PlayWinSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(WinSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }

    /// <summary>
    /// Turns on the camera animator's CameraJump flag for 8 s of scaled time, then CameraJumpFalse
    /// clears it.
    /// </summary>
    void PlayerCameraJump()
    {
        MainCamera.GetComponent<Animator>().SetBool("CameraJump",true);
        Invoke("CameraJumpFalse", 8f);
    }
    void CameraJumpFalse()
    {
        MainCamera.GetComponent<Animator>().SetBool("CameraJump", false);
    }

    // Update is called once per frame
    void Update()
    {
        // Resume countdown started by resume(1). It runs while Time.timeScale is still 0.
        if (ResumeDelayStart)
        {
            // A fixed step per frame is used here because Time.deltaTime is scaled and reads 0
            // while time is frozen. From 6 the countdown reaches 0 after 100 frames, about 1.7 s
            // at 60 fps.
            ResumeDelayTime -= 0.06f;
            // The value is cut to a whole number, so 5.94 shows as "Resume in 5 Sec". The labels
            // count from 5 down to 0.
            ResumeDelayText_L.GetComponent<Text>().text = "Resume in " + ((int)ResumeDelayTime).ToString()+" Sec";
            ResumeDelayText_R.GetComponent<Text>().text = "Resume in " + ((int)ResumeDelayTime).ToString() + " Sec";
            // Time is restored only if the game has not been paused again. If it has, the value
            // keeps falling below zero and the restore waits until paused is false.
            if (ResumeDelayTime <= 0f && paused ==false)
            {
                
                ResumeDelay();
                ResumeDelayStart = false;
                // Reset to 6 so the next resume starts a full countdown.
                ResumeDelayTime = 6f;
            }
        }
        // Clamps the saved coin total at zero every frame. A bet loss subtracts RaceBet, which
        // could otherwise leave it negative.
        if (PlayerPrefs.GetInt("TotalCoins") < 0)
            PlayerPrefs.SetInt("TotalCoins", 0);

        // Round setup on the first frame after each scene load. It resets statics that survive a
        // reload, chooses the start point, and starts every timed step of the intro.
        if (!once1)
        {
            ShowCountDown = false;
            RestartTime = 10f;
            ResumeDelayTime = 6f;
            ResumeDelayStart = false;
            // Resets the static fields here because static values survive a scene reload, so a
            // restart would otherwise start paused, already hunted or with the last score.
            paused = false;
            rabbitHunted = false;
            RabbitHuntingReward = 50;
            RaceWinReward = 50;
            score = 0;
            coins = 0;
            PickupPoints = 0;
            once = false;
            once1 = false;
            activeCanvas = false;
            StartTime = false;
            GameTime = 0;
            fillBooster = true;
            useBooster = false;
            counting = false;
            // All intro timers start on this frame, on scaled time: camera switch at 8 s, canvas
            // and splines at 18 s, countdown at 18.5 s, race timer at 23 s, crane hidden at 35 s.
            StartCoroutine(StartCountDown());
            activeScene = SceneManager.GetActiveScene();

            // The scene name decides which set of spawner splines is released later. Any other
            // scene name starts neither.
            if (activeScene.name == "GameplayHuntingRace")
                StartCoroutine(HuntingRaceSpawnersDelay());
            else if (activeScene.name == "GameplayHunting")
                StartCoroutine(HuntingSpawnersDelay());


            StartCoroutine(CanvasActivation());
            StartCoroutine(ActiveStartTime());
            StartCoroutine(DestroyCrane());
           
            // The coroutines started above read CurrentSpeed only when they resume 18 s later, so
            // setting it after starting them still works.
            CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");
            if (activeScene.name == "GameplayHunting")
            {
                    
                // Random.Range with ints excludes the upper bound, so index runs from 0 to
                // HuntingStartPoint.Length - 1. HuntingWaypoints and HuntingPickupSpline,
                // HuntingHurdlesSpline must be at least that long.
                index = Random.Range(0, HuntingStartPoint.Length);
                HuntingStartPoint[index].SetActive(true);
                
                // HUD texts are found by tag at runtime and replace whatever was set in the
                // inspector. They must be active on this frame to be found.
                Timer = GameObject.FindGameObjectWithTag("Timer").GetComponent<Text>();
                 LevelScore = GameObject.FindGameObjectWithTag("LevelScore").GetComponent<Text>();
                 LevelCoins = GameObject.FindGameObjectWithTag("LevelCoins").GetComponent<Text>();
                
                GameObject.Find("VR_CanvasHunting").SetActive(false);
                HuntingWaypoints[index].SetActive(true);
                
                
                    // The dog's movement speed comes from the saved CurrentDogSpeed. Both static
                    // fields get the same value, and attack() later raises moveSpeed on its own.
                    SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed;
                    SpeederRunGame.SRGGameController.tempSpeed = CurrentSpeed;

                // Nearly freezes the pickup and hurdle splines until HuntingSpawnersDelay gives
                // them their real speed 18 s later.
                HuntingPickupSpline[index].ChangeSpeed(0.001f);
                HuntingHurdlesSpline[index].ChangeSpeed(0.001f);

                // The cameras and the countdown graphic are found by tag while still active and
                // then hidden. A hidden object could not be found by tag later, so the references
                // must be taken here.
                MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
                CountDown = GameObject.FindGameObjectWithTag("CountDown");
                CountDown.SetActive(false);
                MainCamera.SetActive(false);
                CraneCamera = GameObject.FindGameObjectWithTag("CraneCamera");
                Invoke("SwitchCamera", 8f);
                DogsDemoCamera = GameObject.FindGameObjectWithTag("DogsDemo");
                DogsDemoCamera.SetActive(false);

                // Speed bands set the spawner timings, and faster dogs get earlier and more
                // frequent spawns. Example: CurrentSpeed 7.5 gives pickups at 25 s then every 7 s,
                // and hurdles at 27 s then every 9 s. Speeds below 6 or above 10 match no band and
                // leave the static values as they are.
                if (CurrentSpeed >= 6f && CurrentSpeed < 7f)
                {
                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 28f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 10f;
                   
                }
                else if (CurrentSpeed >= 7f && CurrentSpeed < 8f)
                {
                       
                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 27f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 9f;
                    
                }
                else if (CurrentSpeed >= 8f && CurrentSpeed < 9f)
                {
                        
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                   
                }
                else if (CurrentSpeed >= 9f && CurrentSpeed <= 10f)
                {
                    
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                    
                }

                
            }
            else if (activeScene.name == "GameplayHuntingRace")
            {

                // Race scene: index picks one of the start points. Only values 0 to 3 have a win
                // point below, so StartPoints is expected to hold at most four entries.
                index = Random.Range(0, StartPoints.Length);
                StartPoints[index].SetActive(true);

                Timer = GameObject.FindGameObjectWithTag("Timer").GetComponent<Text>();
                LevelScore = GameObject.FindGameObjectWithTag("LevelScore").GetComponent<Text>();
                LevelCoins = GameObject.FindGameObjectWithTag("LevelCoins").GetComponent<Text>();
               
                GameObject.Find("VR_Canvas").SetActive(false);
                // The distance points and race waypoints that match the chosen start are turned on
                // along with it.
                DistancePoints[index].SetActive(true);
                HuntingRaceWaypoints[index].SetActive(true);

                #region Code
                // index selects the WinPoint array, one per start point, and the speed band
                // selects its element. The chosen win point is given to both the player's
                // controller and the shared static used by AIDogsRunning, so all dogs race to the
                // same finish.
                if (index == 0)
                {
                    if (CurrentSpeed >= 6f && CurrentSpeed < 7f)
                    {
                        // Example: index 0 with CurrentSpeed 6.4 uses WinPoint1[0], and coins,
                        // pickups and hurdles all start at 26 s and repeat every 8 s.
                        WinPoint1[0].SetActive(true);
                        
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;

                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;

                        playerController[index].Winpoints = WinPoint1[0].transform;
                        AIDogsRunning.Winpoints = WinPoint1[0].transform;
                    }
                    else if (CurrentSpeed >= 7f && CurrentSpeed < 8f)
                    {
                        WinPoint1[1].SetActive(true);

                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;

                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;

                        playerController[index].Winpoints = WinPoint1[1].transform;
                        AIDogsRunning.Winpoints = WinPoint1[1].transform;
                    }
                    else if (CurrentSpeed >= 8f && CurrentSpeed < 9f)
                    {
                        WinPoint1[2].SetActive(true);

                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;

                        // From the 8–9 band upward the timings stay at 24 s and 6 s; only the win
                        // point changes.
                        playerController[index].Winpoints = WinPoint1[2].transform;
                        AIDogsRunning.Winpoints = WinPoint1[2].transform;
                    }
                    else if (CurrentSpeed >= 9f && CurrentSpeed <= 10f)
                    {
                        WinPoint1[3].SetActive(true);

                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;

                        playerController[index].Winpoints = WinPoint1[3].transform;
                        AIDogsRunning.Winpoints = WinPoint1[3].transform;
                    }
                }
                else if (index == 1)
                {
                    if (CurrentSpeed >= 6f && CurrentSpeed < 7f)
                    {
                        WinPoint2[0].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;

                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                        playerController[index].Winpoints = WinPoint2[0].transform;
                        AIDogsRunning.Winpoints = WinPoint2[0].transform;
                    }
                    else if (CurrentSpeed >= 7f && CurrentSpeed < 8f)
                    {
                        WinPoint2[1].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;

                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                        playerController[index].Winpoints = WinPoint2[1].transform;
                        AIDogsRunning.Winpoints = WinPoint2[1].transform;
                    }
                    else if (CurrentSpeed >= 8f && CurrentSpeed < 9f)
                    {
                        WinPoint2[2].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint2[2].transform;
                        AIDogsRunning.Winpoints = WinPoint2[2].transform;
                    }
                    else if (CurrentSpeed >= 9f && CurrentSpeed <= 10f)
                    {
                        WinPoint2[3].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint2[3].transform;
                        AIDogsRunning.Winpoints = WinPoint2[3].transform;
                    }
                }
                else if (index == 2)
                {
                    if (CurrentSpeed >= 6f && CurrentSpeed < 7f)
                    {
                        WinPoint3[0].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;

                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                        playerController[index].Winpoints = WinPoint3[0].transform;
                        AIDogsRunning.Winpoints = WinPoint3[0].transform;
                    }
                    else if (CurrentSpeed >= 7f && CurrentSpeed < 8f)
                    {
                        WinPoint3[1].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;

                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                        playerController[index].Winpoints = WinPoint3[1].transform;
                        AIDogsRunning.Winpoints = WinPoint3[1].transform;
                    }
                    else if (CurrentSpeed >= 8f && CurrentSpeed < 9f)
                    {
                        WinPoint3[2].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint3[2].transform;
                        AIDogsRunning.Winpoints = WinPoint3[2].transform;
                    }
                    else if (CurrentSpeed >= 9f && CurrentSpeed <= 10f)
                    {
                        WinPoint3[3].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint3[3].transform;
                        AIDogsRunning.Winpoints = WinPoint3[3].transform;
                    }
                }
                else if (index == 3)
                {
                    if (CurrentSpeed >= 6f && CurrentSpeed < 7f)
                    {
                        WinPoint4[0].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;

                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                        playerController[index].Winpoints = WinPoint4[0].transform;
                        AIDogsRunning.Winpoints = WinPoint4[0].transform;
                    }
                    else if (CurrentSpeed >= 7f && CurrentSpeed < 8f)
                    {
                        WinPoint4[1].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;

                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                        playerController[index].Winpoints = WinPoint4[1].transform;
                        AIDogsRunning.Winpoints = WinPoint4[1].transform;
                    }
                    else if (CurrentSpeed >= 8f && CurrentSpeed < 9f)
                    {
                        WinPoint4[2].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint4[2].transform;
                        AIDogsRunning.Winpoints = WinPoint4[2].transform;
                    }
                    else if (CurrentSpeed >= 9f && CurrentSpeed <= 10f)
                    {
                        WinPoint4[3].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;

                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;

                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint4[3].transform;
                        AIDogsRunning.Winpoints = WinPoint4[3].transform;
                    }
                }


                #endregion Code
                // Gives the dog its saved speed, as in the hunting branch.
                SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed;
                SpeederRunGame.SRGGameController.tempSpeed = CurrentSpeed;
                // Nearly freezes the race splines until HuntingRaceSpawnersDelay gives them their
                // real speed 18 s later.
                HuntingRaceCoinSpline[index].ChangeSpeed(0.001f);
                HuntingRacePickupSpline[index].ChangeSpeed(0.001f);
                HuntingRaceHurdlesSpline[index].ChangeSpeed(0.001f);
                // The result panels and banners are found by tag while still active, then hidden.
                // Hidden objects cannot be found by tag, so WinRace and LossRace depend on these
                // references in the race scene.
                QuickWinPanel = GameObject.FindGameObjectWithTag("QuickWin");
                QuickLossPanel = GameObject.FindGameObjectWithTag("QuickLoss");
                BetWinPanel = GameObject.FindGameObjectWithTag("BetWin");
                BetLossPanel = GameObject.FindGameObjectWithTag("BetLoss");
                QuickWellPlayedPanel = GameObject.FindGameObjectWithTag("QuickWellPlayed");
                BetWellPlayedPanel = GameObject.FindGameObjectWithTag("BetWellPlayed");

                QuickBunnyHunted = GameObject.FindGameObjectWithTag("QuickBunnyHunting");
                BetBunnyHunted = GameObject.FindGameObjectWithTag("BetBunnyHunting");
                QuickRaceCompleted = GameObject.FindGameObjectWithTag("QuickRaceComplete");
                BetRaceCompleted = GameObject.FindGameObjectWithTag("BetRaceComplete");

                QuickBunnyHunted.SetActive(false);
                BetBunnyHunted.SetActive(false);
                QuickRaceCompleted.SetActive(false);
                BetRaceCompleted.SetActive(false);

                QuickWinPanel.SetActive(false);
                QuickLossPanel.SetActive(false);
                BetWinPanel.SetActive(false);
                BetLossPanel.SetActive(false);
                QuickWellPlayedPanel.SetActive(false);
                BetWellPlayedPanel.SetActive(false);
                MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
                CountDown = GameObject.FindGameObjectWithTag("CountDown");
                CountDown.SetActive(false);
                MainCamera.SetActive(false);
                CraneCamera = GameObject.FindGameObjectWithTag("CraneCamera");

                Invoke("SwitchCamera", 8f);
               
                DogsDemoCamera = GameObject.FindGameObjectWithTag("DogsDemo");
                DogsDemoCamera.SetActive(false);
            }

              // Setup ends here. Later frames skip the block until the scene is loaded again.
              once1 = true;
        }
        if (StartTime)
        {
            // Scaled deltaTime, so the timer stops during pause and the resume countdown.
            GameTime += Time.deltaTime;
            int min = ((int)GameTime / 60);
            float sec = GameTime % 60;
            float hsec = (GameTime * 100) % 100;
            // Minutes, seconds and hundredths are shown whole, cut rather than rounded.
            // Example: GameTime 75.456 gives min 1, sec 15.456 and hsec 45.6, shown as "01:15.45".
            Timer.text = string.Format("{00:00}:{01:00}.{02:00}", min, (int)sec, (int)hsec);
        }
        // Copies the saved sensitivity into the slider every frame, so the slider always shows the
        // stored value. ChangeSenstivity writes the value back.
        senstivity.value = PlayerPrefs.GetFloat("Senstivity");

        #region Graphics Quality Settings
        // Reapplies the saved quality level (2, 3 or 4) and selects the matching toggle every
        // frame. With any other saved value, nothing here changes.
        if (PlayerPrefs.GetInt("GameQuality") == 2)
        {
            simple.isOn = true;
            QualitySettings.SetQualityLevel(2);

        }
        else if (PlayerPrefs.GetInt("GameQuality") == 3)
        {
            good.isOn = true;
            QualitySettings.SetQualityLevel(3);

        }
        else if (PlayerPrefs.GetInt("GameQuality") == 4)
        {
            fantastic.isOn = true;
            QualitySettings.SetQualityLevel(4);

        }
        #endregion
        #region Game Sound
        // Copies the saved sound and music settings into the toggles every frame. A missing key
        // reads as 0 and shows as off.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            gamesound.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            gamesound.isOn = false;
        }
        #endregion
        #region Background Sound
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            bgmusic.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Music") == 0)
        {
            bgmusic.isOn = false;
        }
        #endregion
        #region Auto Attack
        // With AutoAttack 0 and a controller other than gamepad, the manual attack button is
        // shown. With Gamepad it is hidden. With AutoAttack 1 and any other controller, the button
        // keeps its current state.
        if (PlayerPrefs.GetInt("AutoAttack") == 1)
        {
            AutoAttack.isOn = true;
        }
        else if (PlayerPrefs.GetInt("AutoAttack") == 0 && PlayerPrefs.GetString("Controller") != "Gamepad")
        {
            AutoAttack.isOn = false;
            autoattackbtn.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetString("Controller") == "Gamepad")
        {
            autoattackbtn.gameObject.SetActive(false);
        }
        #region DPad controll
        // Marks the saved controller as selected in the settings UI. Comparisons are
        // case-sensitive and must match what ChangeController stores: "tilt", "Touch" and
        // "Gamepad".
        if (PlayerPrefs.GetString("Controller") == "tilt")
        {
            TiltSelected.SetActive(true);
            TiltNormal.SetActive(false);
            TouchSelected.SetActive(false);
            TouchNormal.SetActive(true);
            GamepadNormal.SetActive(true);
            GamepadSelected.SetActive(false);
            GamepadController.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Controller") == "Touch")
        {
            TiltSelected.SetActive(false);
            TiltNormal.SetActive(true);
            TouchSelected.SetActive(true);
            TouchNormal.SetActive(false);
            GamepadNormal.SetActive(true);
            GamepadSelected.SetActive(false);
            GamepadController.SetActive(false);

        }
        else if (PlayerPrefs.GetString("Controller") == "Gamepad")
        {
            TiltSelected.SetActive(false);
            TiltNormal.SetActive(true);
            TouchSelected.SetActive(false);
            TouchNormal.SetActive(true);
            GamepadNormal.SetActive(false);
            GamepadSelected.SetActive(true);
            // The on-screen gamepad appears only once activeCanvas is true, 18 s in, and stays off
            // during the intro.
            if (activeCanvas)
                GamepadController.SetActive(true);

        }

        #endregion
        #endregion
        // Refreshes the HUD every frame from score, which IncreaseScore raises one step at a time,
        // and from coins.
        LevelScore.text = score.ToString();
        LevelCoins.text = coins.ToString();
        // Moves at most 150 units per frame, a fixed step that works while Time.timeScale is 0.
        // Example: a panel 600 units below its target arrives in 4 frames. The show branch stops
        // once the panel is no longer below its target.
        if (ShowSettingPanal && settingpanel.transform.position.y < SettingPanalShowTarget.transform.position.y)
        {
            Debug.Log("Show Setting Panal");
            settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalShowTarget.transform.position, 150f);
        }
        else if (HideSettingPanal && settingpanel.transform.position.y > SettingPanalHideTarget.transform.position.y)
        {
            Debug.Log("Hide Setting Panal");
            settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalHideTarget.transform.position, 150f);
            // MoveTowards returns exactly the target once it is within the step, so this equality
            // holds when the slide ends and the panel can be deactivated.
            if (settingpanel.transform.position.y == SettingPanalHideTarget.transform.position.y)
            {
                settingpanel.SetActive(false);
            }
        }
        // The pause panel slides 90 units per frame toward whichever target is selected. When it
        // hides it stays active, off screen.
        if (ShowPausePanal)
        {
            Debug.Log("Show Pause Panal");
                pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalShowTarget.transform.position, 90f);
        }
        else if (HidePausePanal)
        {
            Debug.Log("Hide Pause Panal");
                pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalHideTarget.transform.position, 90f);
        }
        // The quit dialog slides 120 units per frame and is deactivated once it reaches its hidden
        // position.
        if (ShowQuitPanal)
        {
           
                quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalShowTarget.transform.position, 120f);
            
        }
        else if (HideQuitPanal)
        {
           
                quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalHideTarget.transform.position, 120f);
            
            if (quitpanel.transform.position.y == QuitPanalHideTarget.transform.position.y)
                quitpanel.SetActive(false);
        }
        // The score counting sound follows the counting flag: it plays while a result number is
        // counting up and pauses once counting is false.
        if (counting == true)
        {
            if (!ScoreCounterSound.GetComponent<AudioSource>().isPlaying)
            {
                Debug.Log("Counting :" + counting);
                ScoreCounterSound.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (ScoreCounterSound.GetComponent<AudioSource>().isPlaying)
            {
                ScoreCounterSound.GetComponent<AudioSource>().Pause();
            }        
        }

        // The Android back button arrives as Escape in Unity, so it also opens the pause menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause();
        }

        // Starts once InterstitialAd sets ShowCountDown, 6 s after a result, and counts 10 s of
        // scaled time. The label is found by name every frame, so it must be active.
        if (ShowCountDown && RestartTime > 0)
        {
            RestartTime -= Time.deltaTime;
            GameObject.Find("CountDownRestart").GetComponent<Text>().text = "Restart In "+((int)RestartTime).ToString();
        }

    }
    /// <summary>
    /// Called 2 s after the boost popup appears.
    /// </summary>
    void HideBoostPopup()
    {
        BoostPopup.SetActive(false);
    }
    /// <summary>
    /// Works only once the Booster slider reaches 1. It then plays the sound, tells the current dog
    /// to boost, adds a speed effect for 8 s, and disables the button so the same charge cannot be
    /// used twice.
    /// </summary>
    public void BoostNow()
    {
        if (Booster.value >= 1)
        {
            PlayBoostSound();
            // The boost popup is skipped if the combo or bunny-hunted popup is showing, so two
            // popups never overlap.
            if (!ComboPopup.activeInHierarchy && !BunnyHuntedPopup.activeInHierarchy)
            {
                BoostPopup.SetActive(true);
                Invoke("HideBoostPopup", 2f);
            }
            boostBtn.interactable = false;
            playerController[index].speedbooster = true;
           // The speed particles are parented to the gameplay camera so they follow the view, and
           // removed after 8 s.
           GameObject speedParticleEffect = Instantiate(speedParticle, MainCamera.transform.position, MainCamera.transform.rotation);
            speedParticleEffect.transform.SetParent(MainCamera.transform);
            Destroy(speedParticleEffect, 8f);
            useBooster = true;
        }
           
    }
    /// <summary>
    /// Coroutine that waits 5 s of scaled time and then sets fillBooster back to true.
    /// </summary>
    IEnumerator BoosterDelay()
    {
        yield return new WaitForSeconds(5f);
        fillBooster = true;
    }
    /// <summary>
    /// Opens the quit dialog and freezes time. If the pause panel is open, it is hidden and
    /// isPaused is set so that no() can bring it back.
    /// </summary>
    public void quitgame()
    {
        PlaySliderSound();

        Debug.Log("Interstitial Ad Quit Game");

        if (pausepanel.activeInHierarchy)
        {
            isPaused = true;
            pausepanel.SetActive(false);
        }
        ShowQuitPanal = true;
        HideQuitPanal = false;
        Time.timeScale = 0;
        quitpanel.SetActive(true);
    }
    /// <summary>
    /// Confirms quitting and closes the application.
    /// </summary>
    public void yes()
    {
        PlayButtonPressSound();
        Application.Quit();
    }
    /// <summary>
    /// Closes the quit dialog. If it was opened from the pause menu, the pause panel comes back and
    /// time stays frozen. Otherwise time resumes at once with no resume countdown.
    /// </summary>
    public void no()
    {
        PlaySliderSound();
        if (isPaused)
        {
            ShowQuitPanal = false;
            HideQuitPanal = true;
            pausepanel.SetActive(true);
            isPaused = false;
        }
        else
        {
            ShowQuitPanal = false;
            HideQuitPanal = true;
            Time.timeScale = 1;
        }

        

    }

    /// <summary>
    /// Freezes time, opens the pause panel sliding in, and toggles the background music. Because
    /// BackGroundMusic switches music on and off, a pause while already paused leaves the music
    /// alone.
    /// </summary>
    public void pause()
    {
        PlaySliderSound();
        if (!paused) BackGroundMusic();
        pausepanel.SetActive(true);
        paused = true;
        ShowPausePanal = true;
        HidePausePanal = false;
        Time.timeScale = 0;
    }
    /// <summary>
    /// Toggles the music: starts it if silent, stops it if playing. pause, resume(1) and the result
    /// handlers all rely on this toggling, so it keeps the music right only if the calls come in
    /// pairs.
    /// </summary>
    void BackGroundMusic()
    {
        if (!BGmusic.GetComponent<AudioSource>().isPlaying)
        {
            BGmusic.GetComponent<AudioSource>().Play();
        }
        else if(BGmusic.GetComponent<AudioSource>().isPlaying)
        {
            BGmusic.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// The argument is the button's case number: 1 resumes play, 2 returns from the settings panel
    /// to the pause panel.
    /// </summary>
    public void resume(int i)
    {
        switch (i)
        {
            // Clears paused and slides the pause panel away, but leaves time frozen. Update's
            // resume countdown restores Time.timeScale once it reaches 0.
            case 1:
                PlaySliderSound();
               
                BackGroundMusic();
                    paused = false;
               
                ShowPausePanal = false;
                HidePausePanal = true;
               
                ResumeDelayText_L.SetActive(true);
                ResumeDelayText_R.SetActive(true);
                ResumeDelayStart = true;
                
                break;
            // Slides the settings panel out and the pause panel back in. paused is cleared, but
            // Time.timeScale is not changed here.
            case 2:
                PlaySliderSound();
                pausepanel.SetActive(true);
                HideSettingPanal = true;
                ShowSettingPanal = false;
                ShowPausePanal = true;
                HidePausePanal = false;
                paused = false;
                break;
        }
    }
    /// <summary>
    /// Called by Update when the resume countdown runs out. It hides both countdown labels and
    /// restores normal time.
    /// </summary>
    void ResumeDelay()
    {
        
        ResumeDelayText_L.SetActive(false);
        ResumeDelayText_R.SetActive(false);
        Time.timeScale = 1;
    }


    /// <summary>
    /// Restores normal time before reloading so the new scene does not start frozen. paused is
    /// cleared after the load call, and the first-frame setup of the new scene clears it again.
    /// </summary>
    public void restart()
    {
        Debug.Log("Interstitial Ad Restart");

        PlayButtonPressSound();
        Time.timeScale = 1;
        ShowSettingPanal = false;
		HideSettingPanal = true;
        // Reloads the current scene by build index, which starts the whole round over, including
        // the intro sequence.
        Application.LoadLevel(Application.loadedLevel);
        paused = false;
    }
    /// <summary>
    /// Restores normal time and loads build index 0 in the background.
    /// </summary>
    public void mainmenu()
    {
        Debug.Log("Interstitial Ad MainMenu");
        
        PlayButtonPressSound();
        ShowSettingPanal = false;
		HideSettingPanal = true;
        Time.timeScale = 1;

        StartCoroutine(LoadAsynchronously(0));
    }
    /// <summary>
    /// Restores normal time and loads build index 1 in the background.
    /// </summary>
    public void Upgrade()
    {
        Time.timeScale = 1;
        PlayButtonPressSound();

        StartCoroutine(LoadAsynchronously(1));
    }
    /// <summary>
    /// Opens the settings panel sliding in and slides the pause panel away. Time stays frozen
    /// because this is only reached from the pause menu.
    /// </summary>
    public void setting()
    {
        PlaySliderSound();
        Debug.Log("Interstitial Ad Setting");

        settingpanel.SetActive(true);
        ShowSettingPanal = true;
        HideSettingPanal = false;
        ShowPausePanal = false;
        HidePausePanal = true;
    }
    /// <summary>
    /// Stores the sound toggle as 1 or 0. Every Play…Sound helper checks this value before playing.
    /// </summary>
    public void gameSoundToggle()
    {
        PlayToggleSound();

        if (gamesound.isOn == true)
        {
            
            PlayerPrefs.SetInt("Sound", 1);
        }
        else if (gamesound.isOn == false)
        {
            
            PlayerPrefs.SetInt("Sound", 0);
        }
    }
    /// <summary>
    /// Stores the music toggle as 1 or 0 under "Music". This class saves the value and shows it on
    /// the toggle; the background music itself is switched by BackGroundMusic.
    /// </summary>
    public void bgmusicToggle()
    {
        PlayToggleSound();

        if (bgmusic.isOn == true)
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        else if (bgmusic.isOn == false)
        {
            PlayerPrefs.SetInt("Music", 0);
        }

    }
    /// <summary>
    /// Case 1 stores AutoAttack as 1 and case 2 stores 0. Update then shows or hides the manual
    /// attack button.
    /// </summary>
    public void AutoAttackToggle(int i)
    {
        PlayToggleSound();
        switch (i)
        {
            case 1:
                PlayerPrefs.SetInt("AutoAttack", 1);
                break;

            case 2:
                PlayerPrefs.SetInt("AutoAttack", 0);
                break;
        }
    }

    /// <summary>
    /// Maps the three buttons to quality levels 2, 3 and 4 and saves the level. Example:
    /// gameQuality(2) sets level 3 and stores 3, which Update shows as the "good" toggle.
    /// </summary>
    public void gameQuality(int i)
    {
        PlayToggleSound();
        switch (i)
        {
            case 1:
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("GameQuality", 2);

                break;

            case 2:
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("GameQuality", 3);

                break;

            case 3:
                QualitySettings.SetQualityLevel(4);
                PlayerPrefs.SetInt("GameQuality", 4);

                break;
        }
    }
    /// <summary>
    /// Highlights the chosen scheme and saves "tilt", "Touch" or "Gamepad". Update compares these
    /// exact strings, so the spelling and case here must match. The on-screen gamepad itself is
    /// switched in Update.
    /// </summary>
    public void ChangeController(int i)
    {
        PlayButtonPressSound();
        switch (i)
        {
            case 1:
                TiltSelected.SetActive(true);
                TiltNormal.SetActive(false);
                TouchSelected.SetActive(false);
                TouchNormal.SetActive(true);
                GamepadNormal.SetActive(true);
                GamepadSelected.SetActive(false);
                PlayerPrefs.SetString("Controller", "tilt");
                break;

            case 2:
                TiltSelected.SetActive(false);
                TiltNormal.SetActive(true);
                TouchSelected.SetActive(true);
                TouchNormal.SetActive(false);
                GamepadNormal.SetActive(true);
                GamepadSelected.SetActive(false);
                PlayerPrefs.SetString("Controller", "Touch");
                break;
            case 3:
                TiltSelected.SetActive(false);
                TiltNormal.SetActive(true);
                TouchSelected.SetActive(false);
                TouchNormal.SetActive(true);
                GamepadNormal.SetActive(false);
                GamepadSelected.SetActive(true);
                PlayerPrefs.SetString("Controller", "Gamepad");
                break;
        }
    }
    /// <summary>
    /// Saves the slider's value. Update copies it back into the slider every frame.
    /// </summary>
    public void ChangeSenstivity()
    {       
        PlayerPrefs.SetFloat("Senstivity", senstivity.value);
    }
   
    /// <summary>
    /// Ends a round the player won. It hides the banner when a connection exists and
    /// AdsManager.datePassed is true, plays the win sound, toggles the music after 5 s, and starts
    /// the restart countdown after 6 s. The reward depends on the scene, on GameType and, in the
    /// race, on whether RabbitHuntPlayerDog is 1.
    /// </summary>
    public void WinRace()
    {

        #region Banner Ad Code
        if (Application.internetReachability != NetworkReachability.NotReachable)
            if (AdsManager.datePassed)
                AdsManager.instance.HideBanner();
        #endregion
        PlayWinSound();
        // Both calls run on scaled time. The result screens do not freeze time, so they fire on
        // schedule.
        Invoke("BackGroundMusic", 5f);
        Invoke("InterstitialAd", 6f);
        // In the hunting scene the result panels were never hidden at start-up, so they are still
        // active and can be found by tag here. They are hidden now and one is shown again after 6
        // s.
        if (activeScene.name == "GameplayHunting")
        {

            QuickWinPanel = GameObject.FindGameObjectWithTag("QuickWin");
            QuickLossPanel = GameObject.FindGameObjectWithTag("QuickLoss");
            BetWinPanel = GameObject.FindGameObjectWithTag("BetWin");
            BetLossPanel = GameObject.FindGameObjectWithTag("BetLoss");

            QuickWinPanel.SetActive(false);
            QuickLossPanel.SetActive(false);
            BetWinPanel.SetActive(false);
            BetLossPanel.SetActive(false);
            if (PlayerPrefs.GetString("GameType") == "QuickHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                // Quick hunt win: example, 12 coins collected plus RabbitHuntingReward 50 adds 62
                // to TotalCoins.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RabbitHuntingReward + coins);
                Invoke("ShowQuickHuntingWinPanel", 6f);
            }
            else if (PlayerPrefs.GetString("GameType") == "BetHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                // Bet hunt win pays five times the stake plus coins. Example: RaceBet 20 with 12
                // coins adds 112.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (5 * PlayerPrefs.GetInt("RaceBet")) + coins);
                Invoke("ShowBetHuntingWinPanel", 6f);
            }

        }
        else if (activeScene.name == "GameplayHuntingRace")
        {

            // Race win where RabbitHuntPlayerDog is 1: the quick mode pays both the hunt reward
            // and the race reward, 50 + 50 plus coins. The panel is shown at once rather than
            // after 6 s.
            if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1)
            {
                
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RabbitHuntingReward + RaceWinReward + coins);
                    ShowQuickHuntingRaceWinPanel();
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (5 * PlayerPrefs.GetInt("RaceBet")) + coins);
                    ShowBetHuntingRaceWinPanel();
                }
            }
            else if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0)
            {
                
                // Race won but RabbitHuntPlayerDog is 0: the "race completed" banner is shown and
                // a reduced reward is paid. Quick mode pays RaceWinReward plus coins; bet mode
                // pays twice the stake plus coins.
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    QuickRaceCompleted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RaceWinReward + coins);
                    ShowQuickHuntingRaceWellPalyedPanel();
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    BetRaceCompleted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (2 * PlayerPrefs.GetInt("RaceBet")) + coins);
                    ShowBetHuntingRaceWellPalyedPanel();
                }
            }
        }
    }
    /// <summary>
    /// Apart from the log line, its only effect is to start the restart label countdown 6 s after a
    /// result.
    /// </summary>
    private void InterstitialAd()
    {
        Debug.Log("Interstitial Ad");
        ShowCountDown = true;
    }
    /// <summary>
    /// Shows the quick win panel and collects its number fields by name. GameObject.Find only
    /// returns active objects, so the panel must be switched on first. The other result panels are
    /// inactive, so the names resolve inside this one.
    /// </summary>
    void ShowQuickHuntingWinPanel()
    {
        PlaySliderSound();
        QuickWinPanel.SetActive(true);
        QuickWinPoints = GameObject.Find("reward").GetComponent<Text>();
        QuickWinCoins= GameObject.Find("coins").GetComponent<Text>();
        QuickWinLevelScore= GameObject.Find("score").GetComponent<Text>();
        QuickWinTotalCoins= GameObject.Find("totalCoins").GetComponent<Text>();
        QuickWinTotalScore= GameObject.Find("totalScore").GetComponent<Text>();
        // The numbers start counting 2 s after the panel appears.
        Invoke("QuickHuntingWinTextIncreamentDelay",2f);
        // TimeScaleZero reloads the active scene 15 s after the panel appears, ending the result
        // screen.
        Invoke("TimeScaleZero",15f);
    }
    /// <summary>
    /// Each number counts up to its final value. The totals count from their value before this
    /// round to the value just saved, so the player sees only the amount added.
    /// </summary>
    void QuickHuntingWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, RabbitHuntingReward, QuickWinPoints));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickWinCoins));
        StartCoroutine(ShowIncreamentalText(0, score, QuickWinLevelScore));
        // Example: if TotalCoins is now 462 after 12 coins and a reward of 50, this field counts
        // from 400 to 462.
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins + RabbitHuntingReward), PlayerPrefs.GetInt("TotalCoins"), QuickWinTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickWinTotalScore));
    }
    /// <summary>
    /// Bet version of the win panel. It also finds the "bet" field for the stake, with the same
    /// rule that the panel must be active before Find.
    /// </summary>
    void ShowBetHuntingWinPanel()
    {
        PlaySliderSound();
        BetWinPanel.SetActive(true);
        BetPoints_Win = GameObject.Find("bet").GetComponent<Text>();
        BetWinPoints = GameObject.Find("reward").GetComponent<Text>();
        BetWinCoins = GameObject.Find("coins").GetComponent<Text>();
        BetWinLevelScore = GameObject.Find("score").GetComponent<Text>();
        BetWinTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        BetWinTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("BetHuntingWinTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// Shows the stake, the five-times payout, coins and score. The coin total counts up from the
    /// balance before the payout.
    /// </summary>
    void BetHuntingWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Win));
        StartCoroutine(ShowIncreamentalText(0, 5*PlayerPrefs.GetInt("RaceBet"), BetWinPoints));
        StartCoroutine(ShowIncreamentalText(0, coins, BetWinCoins));
        StartCoroutine(ShowIncreamentalText(0, score, BetWinLevelScore));
        // Example: RaceBet 20 and 12 coins, with TotalCoins now 412, count from 300 to 412.
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins + 5 * PlayerPrefs.GetInt("RaceBet")), PlayerPrefs.GetInt("TotalCoins"), BetWinTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetWinTotalScore));
    }
    /// <summary>
    /// Race version of the quick win panel. Same lookup and timing: numbers start after 2 s and the
    /// scene reloads after 15 s.
    /// </summary>
    void ShowQuickHuntingRaceWinPanel()
    {
        PlaySliderSound();
        QuickWinPanel.SetActive(true);
        QuickWinPoints = GameObject.Find("reward").GetComponent<Text>();
        QuickWinCoins = GameObject.Find("coins").GetComponent<Text>();
        QuickWinLevelScore = GameObject.Find("score").GetComponent<Text>();
        QuickWinTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        QuickWinTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("QuickHuntingRaceWinTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// The reward shown is both rewards together, matching what WinRace added for a win where
    /// RabbitHuntPlayerDog is 1.
    /// </summary>
    void QuickHuntingRaceWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, RabbitHuntingReward+RaceWinReward, QuickWinPoints));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickWinCoins));
        StartCoroutine(ShowIncreamentalText(0, score, QuickWinLevelScore));
        // Example: 12 coins plus 50 + 50 in rewards, with TotalCoins now 512, counts from 400 to
        // 512.
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins + RabbitHuntingReward+ RaceWinReward), PlayerPrefs.GetInt("TotalCoins"), QuickWinTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickWinTotalScore));
    }
    /// <summary>
    /// Race version of the bet win panel, with the same lookups and timing as the hunting one.
    /// </summary>
    void ShowBetHuntingRaceWinPanel()
    {
        PlaySliderSound();
        BetWinPanel.SetActive(true);
        BetPoints_Win = GameObject.Find("bet").GetComponent<Text>();
        BetWinPoints = GameObject.Find("reward").GetComponent<Text>();
        BetWinCoins = GameObject.Find("coins").GetComponent<Text>();
        BetWinLevelScore = GameObject.Find("score").GetComponent<Text>();
        BetWinTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        BetWinTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("BetHuntingRaceWinTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// Shows the stake and the five-times payout, like the hunting bet win.
    /// </summary>
    void BetHuntingRaceWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Win));
        StartCoroutine(ShowIncreamentalText(0, 5 * PlayerPrefs.GetInt("RaceBet"), BetWinPoints));
        StartCoroutine(ShowIncreamentalText(0, coins, BetWinCoins));
        StartCoroutine(ShowIncreamentalText(0, score, BetWinLevelScore));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins + 5 * PlayerPrefs.GetInt("RaceBet")), PlayerPrefs.GetInt("TotalCoins"), BetWinTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetWinTotalScore));
    }
    

    /// <summary>
    /// Panel shown when only part of the goal was met. WinRace shows it when RabbitHuntPlayerDog is
    /// 0, and LossRace when it is 1.
    /// </summary>
    void ShowQuickHuntingRaceWellPalyedPanel()
    {
        PlaySliderSound();
        QuickWellPlayedPanel.SetActive(true);
        QuickWellPlayedPoints = GameObject.Find("reward").GetComponent<Text>();
        QuickWellPlayedLevelScore = GameObject.Find("score").GetComponent<Text>();
        QuickWellPlayedCoins = GameObject.Find("coins").GetComponent<Text>();
         QuickWellPlayedTotalCoins= GameObject.Find("totalCoins").GetComponent<Text>();
         QuickWellPlayedTotalScore= GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("QuickHuntingRaceWellPlayedTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// The reward field and the starting point of the coin total both use RabbitHuntingReward.
    /// </summary>
    void QuickHuntingRaceWellPlayedTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, RabbitHuntingReward, QuickWellPlayedPoints));
        StartCoroutine(ShowIncreamentalText(0, score, QuickWellPlayedLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickWellPlayedCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins + RabbitHuntingReward), PlayerPrefs.GetInt("TotalCoins"), QuickWellPlayedTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickWellPlayedTotalScore));
    }
    /// <summary>
    /// Bet version of the partial-result panel. It also finds the "bet" field, and all fields are
    /// looked up after the panel is turned on.
    /// </summary>
    void ShowBetHuntingRaceWellPalyedPanel()
    {
        PlaySliderSound();
        BetWellPlayedPanel.SetActive(true);
        BetWellPlayedPoints = GameObject.Find("reward").GetComponent<Text>();
        BetWellPlayedLevelScore = GameObject.Find("score").GetComponent<Text>();
        BetWellPlayedCoins = GameObject.Find("coins").GetComponent<Text>();
        BetWellPlayedTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        BetWellPlayedTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        BetPoints_WellPlayed = GameObject.Find("bet").GetComponent<Text>();
        Invoke("BetHuntingRaceWellPlayedTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// Shows twice the stake as the reward, matching the 2 * RaceBet both result handlers pay in
    /// this case.
    /// </summary>
    void BetHuntingRaceWellPlayedTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, 2 *  PlayerPrefs.GetInt("RaceBet"), BetWellPlayedPoints));
        StartCoroutine(ShowIncreamentalText(0, score, BetWellPlayedLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, BetWellPlayedCoins));
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_WellPlayed));
        // RaceBet is subtracted twice, which equals the 2 * RaceBet paid. Example: RaceBet 20 and
        // 5 coins, with TotalCoins now 345, count from 300 to 345.
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins + PlayerPrefs.GetInt("RaceBet") + PlayerPrefs.GetInt("RaceBet")), PlayerPrefs.GetInt("TotalCoins"), BetWellPlayedTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetWellPlayedTotalScore));
    }

    

    /// <summary>
    /// Ends a round the player lost. It mirrors WinRace: banner, lose sound, music toggle after 5 s
    /// and restart countdown after 6 s. It then charges or pays by scene, GameType and whether
    /// RabbitHuntPlayerDog is 1.
    /// </summary>
    public void LossRace()
    {
        #region Banner Ad Code
        if (Application.internetReachability != NetworkReachability.NotReachable)
            if(AdsManager.datePassed)
            AdsManager.instance.HideBanner();
        #endregion
        PlayLoseSound();
        Invoke("BackGroundMusic", 5f);
        Invoke("InterstitialAd", 6f);
        // As in WinRace, the hunting scene's result panels are still active, so they can be found
        // by tag here before being hidden.
        if (activeScene.name == "GameplayHunting")
        {
            QuickWinPanel = GameObject.FindGameObjectWithTag("QuickWin");
            QuickLossPanel = GameObject.FindGameObjectWithTag("QuickLoss");
            BetWinPanel = GameObject.FindGameObjectWithTag("BetWin");
            BetLossPanel = GameObject.FindGameObjectWithTag("BetLoss");
            QuickWinPanel.SetActive(false);
            QuickLossPanel.SetActive(false);
            BetWinPanel.SetActive(false);
            BetLossPanel.SetActive(false);
            if (PlayerPrefs.GetString("GameType") == "BetHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                // Bet hunt loss subtracts the stake and still pays the coins collected. Example:
                // 300 with RaceBet 20 and 5 coins becomes 285. The clamp in Update keeps the total
                // from staying below zero.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - PlayerPrefs.GetInt("RaceBet") + coins);
                Invoke("ShowBetHuntingLossPanel", 6f);
            }
            else if (PlayerPrefs.GetString("GameType") == "QuickHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                // Quick hunt loss costs nothing and adds only the collected coins.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins")  + coins);
                Invoke("ShowQuickHuntingLossPanel", 6f);
            }
        }
        else if (activeScene.name == "GameplayHuntingRace")
        {
            // Race lost but RabbitHuntPlayerDog is 1: the "bunny hunted" banner is shown and the
            // partial-result panel is used. Quick pays the hunt reward plus coins; bet pays twice
            // the stake plus coins.
            if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1)
            {
                
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    QuickBunnyHunted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RabbitHuntingReward + coins);
                    ShowQuickHuntingRaceWellPalyedPanel();
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    BetBunnyHunted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (2 * PlayerPrefs.GetInt("RaceBet") )+ coins);
                    ShowBetHuntingRaceWellPalyedPanel();
                }
            }
            else if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0)
            {
                
                // Full race loss. Quick mode adds only coins. Bet mode subtracts the stake and
                // adds coins, the same as a bet hunt loss.
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
                    ShowQuickHuntingRaceLossPanel();
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - PlayerPrefs.GetInt("RaceBet") + coins);
                    ShowBetHuntingRaceLossPanel();
                }
            }
        }
    }
    /// <summary>
    /// Loss panel for the quick hunt. It has no reward field, only coins, score and the two totals,
    /// looked up after the panel is turned on.
    /// </summary>
    void ShowQuickHuntingLossPanel()
    {
        PlaySliderSound();
        QuickLossPanel.SetActive(true);
        QuickLossCoins = GameObject.Find("coins").GetComponent<Text>();
        QuickLossLevelScore = GameObject.Find("score").GetComponent<Text>();
        QuickLossTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        QuickLossTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("QuickHuntingLossTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// Coin total counts from TotalCoins minus coins, since a quick loss added only the coins.
    /// </summary>
    void QuickHuntingLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, coins, QuickLossCoins));
        StartCoroutine(ShowIncreamentalText(0, score, QuickLossLevelScore));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins), PlayerPrefs.GetInt("TotalCoins"), QuickLossTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickLossTotalScore));

    }
    /// <summary>
    /// Loss panel for a bet hunt. It finds the "bet" field as well as the others, after turning the
    /// panel on.
    /// </summary>
    void ShowBetHuntingLossPanel()
    {
        PlaySliderSound();
        BetLossPanel.SetActive(true);
        BetPoints_Loss = GameObject.Find("bet").GetComponent<Text>();
        BetLossCoins = GameObject.Find("coins").GetComponent<Text>();
        BetLossLevelScore = GameObject.Find("score").GetComponent<Text>();
        BetLossTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        BetLossTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("BetHuntingLossTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }    
    /// <summary>
    /// Shows the stake that was lost, then counts coins, score and both totals.
    /// </summary>
    void BetHuntingLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Loss));
        StartCoroutine(ShowIncreamentalText(0, coins, BetLossCoins));
        StartCoroutine(ShowIncreamentalText(0, score, BetLossLevelScore));
        // The coin count starts from TotalCoins minus coins. Example: with TotalCoins now 285 and
        // 5 coins it counts from 280 to 285.
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins ), PlayerPrefs.GetInt("TotalCoins"), BetLossTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetLossTotalScore));

    }
    /// <summary>
    /// Race version of the quick loss panel, with the same fields and timing.
    /// </summary>
    void ShowQuickHuntingRaceLossPanel()
    {
        PlaySliderSound();
        QuickLossPanel.SetActive(true);
        QuickLossCoins = GameObject.Find("coins").GetComponent<Text>();
        QuickLossLevelScore = GameObject.Find("score").GetComponent<Text>();
        QuickLossTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        QuickLossTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("QuickHuntingRaceLossTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    void QuickHuntingRaceLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, coins, QuickLossCoins));
        StartCoroutine(ShowIncreamentalText(0, score, QuickLossLevelScore));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (coins), PlayerPrefs.GetInt("TotalCoins"), QuickLossTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickLossTotalScore));

    }
    /// <summary>
    /// Race version of the bet loss panel, with the same fields and timing.
    /// </summary>
    void ShowBetHuntingRaceLossPanel()
    {
        PlaySliderSound();
        BetLossPanel.SetActive(true);
        BetPoints_Loss = GameObject.Find("bet").GetComponent<Text>();
        BetLossCoins = GameObject.Find("coins").GetComponent<Text>();
        BetLossLevelScore = GameObject.Find("score").GetComponent<Text>();
        BetLossTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        BetLossTotalScore = GameObject.Find("totalScore").GetComponent<Text>();
        Invoke("BetHuntingRaceLossTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    void BetHuntingRaceLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Loss));
        StartCoroutine(ShowIncreamentalText(0, coins, BetLossCoins));
        StartCoroutine(ShowIncreamentalText(0, score, BetLossLevelScore));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - ( coins), PlayerPrefs.GetInt("TotalCoins"), BetLossTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetLossTotalScore));
    }
    //score and speed
    public void PickupMethod(string s)
    {
        // "coin" adds one coin and 5 score points, counted in over five steps. "smallbone" adds 20
        // points. "bigbone" adds 150 to PickupPoints but not to score. Any other string does
        // nothing.
        if (s == "coin")
        {
            coins++;
            StartCoroutine(IncreaseScore(5));
        }
        else if (s == "smallbone")
        {
            StartCoroutine(IncreaseScore(20));
        }
        else if (s == "bigbone")
        {           
            PickupPoints += 150;
        }


    }
    /// <summary>
    /// Adds the points one at a time with a short wait between, so the HUD score rolls up. Each
    /// wait lasts at least one frame, so 20 points take about 20 frames.
    /// </summary>
    public IEnumerator IncreaseScore(int scr)
    {
        
        for (int i = 0; i < scr; i++)
        {
            yield return new WaitForSeconds(0.0075f);
            score++;
        }

    }
    /// <summary>
    /// Writes each value from startVal to EndVal into the text, one per step, and sets counting so
    /// Update plays the counting sound. If startVal is greater than EndVal the loop never runs, so
    /// the text and counting stay unchanged.
    /// </summary>
    IEnumerator ShowIncreamentalText(int startVal, int EndVal, Text ValToChange)
    {

        for (int i = startVal; i <= EndVal; i++)
        {
            yield return new WaitForSeconds(0.0075f);
            ValToChange.text = i.ToString();
            counting = true;
            // Clears counting on the last value. Other counters that are still running set it back
            // to true on their next step.
            if (i == EndVal)
            {
                counting = false;
            }
        }
    }
    /// <summary>
    /// Reloads the active scene by build index. The result panels call it 15 s after they appear.
    /// </summary>
    public void TimeScaleZero()
    {
        StartCoroutine(LoadAsynchronously(activeScene.buildIndex));
        
    } 
    /// <summary>
    /// Loads the given build index in the background and waits a frame at a time until the load is
    /// done.
    /// </summary>
    IEnumerator LoadAsynchronously (int index)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(index);
        while (!operation.isDone)
        {
            yield return null;
        }
    }


    /// <summary>
    /// Starts an attack by the current dog. The cycle-style dog and the simple dog use different
    /// colliders and animations, but in both cases the hit collider stays on for 1 s and backtorun
    /// is scheduled just before the animation ends.
    /// </summary>
    public void attack()
    {
		
		// Cycle dog: the attack collider and the "attack" animation turn on. backtorun picks how
		// the attack ends after 0.45 s, and the collider turns off after 1 s.
		if(playerController[index].cycleDog)
		{
			playerController[index].attackColliderCycleDog[playerController[index].currentDog].enabled = true;
			
			
			playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("attack",true);
			Invoke("backtorun",0.45f);
			Invoke("DisableAttackColCycle",1f);
		}
		else
		{
            playerController[index].attacking = true;
            // The simple dog lunges at 1.25 times its speed; example: CurrentSpeed 8 gives a
            // moveSpeed of 10. backtorun calls resetSpeed on the controller 0.4 s later.
            SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed*1.25f;
			playerController[index].attackColliderSimpleDog[playerController[index].currentDog].enabled = true;
			playerController[index].SimpleDogAnim[playerController[index].currentDog].SetBool("attackjump",true);
			Invoke("backtorun",0.4f);
            Invoke("DisableAttackCol", 1f);
        }
        

    }
    /// <summary>
    /// Turns the cycle dog's attack collider off 1 s after attack(), so it hits only during the
    /// attack.
    /// </summary>
    void DisableAttackColCycle()
    {
        playerController[index].attackColliderCycleDog[playerController[index].currentDog].enabled = false;
    }
	/// <summary>
	/// Same for the simple dog's attack collider.
	/// </summary>
	void DisableAttackCol()
	{
		playerController[index].attackColliderSimpleDog[playerController[index].currentDog].enabled = false;
	}

    /// <summary>
    /// Called 0.4–0.45 s after attack(). For the cycle dog it reads RabbitHuntPlayerDog at this
    /// moment to pick the ending animation. For the simple dog it resets the speed and ends the
    /// jump.
    /// </summary>
    public void backtorun()
    {
		if(playerController[index].cycleDog)
		{

            // When RabbitHuntPlayerDog is 0, the attack missed: "NotPerfectAttack" plays and both
            // flags clear 0.45 s later. When it is 1, "PerfectAttack" is set at once and "attack"
            // is cleared.
            if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0)
            {
                playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("NotPerfectAttack", true);
                Invoke("NotPerfectAttackFalse", 0.45f);
            }
            else if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1)
            {
                playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("PerfectAttack", true);
                playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("attack", false);
            }
        }
		else
		{
			// resetSpeed on the controller follows the 1.25 times speed change that attack() made
			// to the simple dog.
			playerController[index].resetSpeed();
			playerController[index].SimpleDogAnim[playerController[index].currentDog].SetBool("attackjump", false);
		}

    }
    /// <summary>
    /// Clears both missed-attack flags so the cycle dog returns to running.
    /// </summary>
    void NotPerfectAttackFalse()
    {
        playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("attack", false);
        playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("NotPerfectAttack", false);
    }
    /// <summary>
    /// The run-fast button sets runfast on the current dog while pressed, and RunFastPointerUp
    /// clears it. A Down with no Up leaves the flag set.
    /// </summary>
    public void RunFastPointerDown()
    {
        playerController[index].runfast = true;
    }
    public void RunFastPointerUp()
    {
        playerController[index].runfast = false;
    }
    /// <summary>
    /// The run-slow button works the same way: runslow is set while pressed and cleared on release.
    /// </summary>
    public void RunSlowPointerDown()
    {
        playerController[index].runslow = true;
    }
    public void RunSlowPointerUp()
    {
        playerController[index].runslow = false;
    }
    /// <summary>
    /// Slow button for the cycle dog, which holds cycleSlow on while pressed.
    /// </summary>
    public void RunCycleSlowPointerDown()
    {
        playerController[index].cycleSlow = true;
    }
    public void RunCycleSlowPointerUp()
    {
        playerController[index].cycleSlow = false;
    }
    /// <summary>
    /// Slow button used during a boost, which holds BoosterSlow on while pressed.
    /// </summary>
    public void RunBoosterSlowPointerDown()
    {
        playerController[index].BoosterSlow = true;
    }
    public void RunBoosterSlowPointerUp()
    {
        playerController[index].BoosterSlow = false;
    }
}
