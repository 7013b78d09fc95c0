/*
 * Runs one dog race scene: on the first Update it resets race state, picks a random start lane and
 * a finish marker from the saved dog speed, and starts a timeline of coroutines and Invokes that
 * swap cameras, play the countdown and start the timer. After that, each frame copies saved
 * settings from PlayerPrefs into the settings UI, slides the pause, settings and quit panels
 * toward their target objects, and refreshes the timer, score and coin labels. UI buttons call the
 * public methods to pause, resume after a short countdown, change settings, quit, or load scenes
 * by build index. WinRace and LossRace end the race: they add score and coins to saved totals,
 * open one of four result panels, count the numbers up, and load build index 2 fifteen seconds
 * later. The public static paused and score can be read outside this instance, and the setup block
 * resets both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using SWS;
using UnityEngine.UI;
public class RacingGameplayController : MonoBehaviour
{
    /// <summary>
    /// Player dog controllers, one per start lane; only the entry at index gets Winpoints and the
    /// run button flags.
    /// </summary>
    public PlayerDogController[] playerController;

    /// <summary>
    /// Start lane objects; one is picked at random and turned on, and its position in this array
    /// becomes index for every other per-lane array.
    /// </summary>
    public GameObject[] StartPoints;
    /// <summary>
    /// One array per start lane (WinPoint1 for lane 0 through WinPoint4 for lane 3), each with four
    /// finish markers picked by speed band: element 0 for speed 6–7, 1 for 7–8, 2 for 8–9, 3 for
    /// 9–10.
    /// </summary>
    public GameObject[] WinPoint1,WinPoint2,WinPoint3,WinPoint4;
    public GameObject[] WayPoints;
    /// <summary>
    /// Per-lane distance markers; setup turns on only the one at index.
    /// </summary>
    public GameObject[] DistancePoints;
    public GameObject DogsBox;
    public GameObject Crane;
    public GameObject CountDown;

    public GameObject pausepanel;
    
    public GameObject QuickRaceWinPanel, BetRaceWinPanel;
    public GameObject QuickRaceLossPanel, BetRaceLossPanel;
    public GameObject quitpanel;

    /// <summary>
    /// Left and right copies of the resume countdown label; Update writes the same text to both.
    /// </summary>
    public GameObject ResumeDelayText_L, ResumeDelayText_R;

    public GameObject settingpanel;
    public GameObject ButtonPressSound;
    public GameObject ToggleSound;
    public GameObject SliderSound;
    public GameObject BoostPopup;
    public GameObject ComboPopup;
    public GameObject BunnyHuntedPopup;
    public GameObject BoostSound;
    public GameObject LoseSound;
    public GameObject WinSound;
    public GameObject ScoreCounterSound;
    public GameObject CountDownSound;
    public GameObject BGmusic;
    public GameObject speedParticle;
    public GameObject MainCamera, DogsDemoCamera;
    public GameObject walkButton;
    public GameObject TiltNormal,TouchNormal, TiltSelected,TouchSelected;
    public GameObject GamepadNormal, GamepadSelected, GamepadController;


    /// <summary>
    /// Only the world positions of these objects are read: Update moves each panel toward its show
    /// or hide target.
    /// </summary>
    public GameObject SettingPanalShowTarget, SettingPanalHideTarget, PausePanalShowTarget, PausePanalHideTarget, QuitPanalShowTarget, QuitPanalHideTarget;

    /////////UI ELEMENTS//////////
    #region UI Elements Declartion
    public Text FPSCounterText;
    public Text Timer;
    public Text LevelScore;
    public Text BetPoints_Win;
    public Text BetPoints_Loss;
    public Text QuickWinPoints;
    public Text BetWinPoints;
    public Text LevelCoins;
    public Text QuickLossCoins;
    public Text QuickWinCoins;
    public Text BetLossCoins;
    public Text BetWinCoins;
    public Text QuickWinLevelScore;
    public Text QuickLossLevelScore;
    public Text BetWinLevelScore;
    public Text BetLossLevelScore;
    public Text QuickWinTotalCoins;
    public Text QuickLossTotalCoins;
    public Text BetWinTotalCoins;
    public Text BetLossTotalCoins;
    public Text QuickWinTotalScore;
    public Text QuickLossTotalScore;
    public Text BetWinTotalScore;
    public Text BetLossTotalScore;
    #endregion

    /// <summary>
    /// once1 becomes true at the end of the setup block in Update, so that block runs on the first
    /// frame only.
    /// </summary>
    bool once, once1;

    /// <summary>
    /// Set 8 s after setup; Update shows the gamepad controller only once this is true.
    /// </summary>
    bool activeCanvas;

    /// <summary>
    /// Set 18 s after setup; the race timer advances only while this is true.
    /// </summary>
    bool StartTime;    

    bool fillBooster,useBooster;

    /// <summary>
    /// Static, so it keeps its value across scene loads until setup resets it. True while the pause
    /// menu is open; the resume countdown in Update only finishes while it is false.
    /// </summary>
    public static bool paused;

    /// <summary>
    /// Show/Hide pairs are always set to opposite values by the button handlers; Update moves each
    /// panel toward whichever target is flagged.
    /// </summary>
    bool ShowSettingPanal;
    bool ShowPausePanal;
    bool ShowQuitPanal;
    bool HideSettingPanal;
    bool HidePausePanal;
    bool HideQuitPanal;

    /// <summary>
    /// Static race score, reset to zero in setup and raised one point at a time by IncreaseScore.
    /// </summary>
    public static int score;

    public Slider senstivity, Booster;
    public Toggle simple, good, fantastic;
    public Toggle gamesound, bgmusic;
    public Toggle AutoAttack, ManualAttack;


    public Button boostBtn;

    /// <summary>
    /// Seconds since StartTime turned true, summed from scaled deltaTime, so it stops while
    /// Time.timeScale is 0.
    /// </summary>
    float GameTime;

    /// <summary>
    /// Dog speed read from PlayerPrefs "CurrentDogSpeed"; it picks the speed band and is the base
    /// for the spline speeds.
    /// </summary>
    float CurrentSpeed;

    /// <summary>
    /// Start lane chosen in setup, from 0 to StartPoints.Length − 1; it indexes playerController,
    /// DistancePoints and the three spline arrays, and picks which WinPoint array is used.
    /// </summary>
    public int index;
    

    public int coins;
    /// <summary>
    /// Raised by 150 for each bigbone pickup; kept apart from score.
    /// </summary>
    public int PickupPoints;


    /// <summary>
    /// Coins added on a quick race win; setup sets it to 50, replacing any Inspector value.
    /// </summary>
    public int RaceWinReward;

    /// <summary>
    /// Per-lane spline movers for coins, pickups and hurdles; only the ones at index have their
    /// speed changed.
    /// </summary>
    public splineMove[] CoinSpline;
    public splineMove[] PickupSpline;
    public splineMove[] HurdlesSpline;

    /// <summary>
    /// True while a ShowIncreamentalText counter is stepping; Update loops the score counter sound
    /// while true and pauses it otherwise.
    /// </summary>
    bool counting;


    /// <summary>
    /// While true, Update counts ResumeDelayTime down from 6 on both labels and then restores
    /// Time.timeScale.
    /// </summary>
    bool ResumeDelayStart;
    float ResumeDelayTime;

    /// <summary>
    /// Seconds shown on the restart label after a race ends; counted down only while ShowCountDown
    /// is true.
    /// </summary>
    float RestartTime = 11;
    bool ShowCountDown;

    /// <summary>
    /// Records that the quit panel was opened on top of the pause menu, so no() goes back there
    /// instead of resuming play.
    /// </summary>
    bool isPaused;

    /// <summary>
    /// Awake and Start are empty; race setup runs in the first Update instead, so every delay below
    /// is measured from that first frame.
    /// </summary>
    private void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {

        
    }
    /// <summary>
    /// Sets the main camera Animator bool "CameraJump" and clears it 11 s later; SwitchCamera calls
    /// this at 9 s, so the bool clears at about 20 s.
    /// </summary>
    void PlayerCameraJump()
    {
        MainCamera.GetComponent<Animator>().SetBool("CameraJump", true);
        Invoke("CameraJumpFalse", 11);

    }
    void CameraJumpFalse()
    {
        MainCamera.GetComponent<Animator>().SetBool("CameraJump", false);

    }
    /// <summary>
    /// At 30 s looks up the object tagged "RaceCabin", stores it in DogsBox and turns it off.
    /// WaitForSeconds uses scaled time, so time spent paused pushes this and the other delay
    /// coroutines later.
    /// </summary>
    IEnumerator DestroyDogsCabin()
    {
        yield return new WaitForSeconds(30);
        DogsBox = GameObject.FindGameObjectWithTag("RaceCabin");
        DogsBox.SetActive(false);
    }
    IEnumerator ActiveStartTime()
    {
        yield return new WaitForSeconds(18);
        StartTime = true;
    }
    /// <summary>
    /// At 8 s lets Update show the gamepad controller when that controller is selected.
    /// </summary>
    IEnumerator CanvasActivation()
    {
        ////delay
        yield return new WaitForSeconds(8);
        activeCanvas = true;
    }
    /// <summary>
    /// At 13 s raises the lane's splines from the .001 set in setup to speeds above the dog's, e.g.
    /// CurrentSpeed 7.5 gives coins 9.5, pickups 10.5 and hurdles 11.5.
    /// </summary>
    IEnumerator SpawnersDelay()
    {
        yield return new WaitForSeconds(13);
        CoinSpline[index].ChangeSpeed(CurrentSpeed + 2);
        PickupSpline[index].ChangeSpeed(CurrentSpeed + 3);
        HurdlesSpline[index].ChangeSpeed(CurrentSpeed + 4);
    }
    /// <summary>
    /// Shows the countdown at 13.5 s and hides it 5 s later, with four beeps at about 13.7, 14.9,
    /// 16.1 and 17.3 s; the timer starts at 18 s.
    /// </summary>
    IEnumerator StartCountDown()
    {
        yield return new WaitForSeconds(13.5f);
        CountDown.SetActive(true);
        Invoke("HideCountDown", 5f);
        yield return new WaitForSeconds(.2f);
        // Each beep is a separate instance, removed once its clip length has passed.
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
    /// Every Play*Sound helper works the same way: only when PlayerPrefs "Sound" is 1, it spawns
    /// the prefab at this object's position and destroys it after its clip length. GetInt returns 0
    /// for a missing key, so no sounds play until 1 has been saved.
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
    // Update is called once per frame
    void Update()
    {

        // Counts down by a fixed 0.06 per frame, not deltaTime, because Time.timeScale is still 0
        // here and scaled deltaTime would be 0. From 6 that takes 100 frames; the label truncates,
        // so after one frame (5.94) it reads "Resume in 5 Sec".
        if (ResumeDelayStart)
        {
            ResumeDelayTime -= .06f;
            Debug.Log("Resume Delay " + ResumeDelayTime);
            ResumeDelayText_L.GetComponent<Text>().text = "Resume in " + ((int)ResumeDelayTime).ToString()+" Sec";
            ResumeDelayText_R.GetComponent<Text>().text = "Resume in " + ((int)ResumeDelayTime).ToString() + " Sec";
            // At zero it waits until paused is false, then restores time, stops the countdown and
            // sets it back to 6 for the next pause.
            if (ResumeDelayTime <= 0)
            {
                if (paused == false)
                {
                    ResumeDelay();
                    ResumeDelayStart = false;
                    ResumeDelayTime = 6;
                }
            }
        }
        // Clamps the saved coin total to zero every frame; a lost bet race subtracts RaceBet and
        // can take it below zero.
        if (PlayerPrefs.GetInt("TotalCoins") < 0)
        {
            PlayerPrefs.SetInt("TotalCoins", 0);
        }

        // First-frame setup: resets race state, starts the timeline, picks lane and speed band,
        // finds the tagged UI, panels and cameras, and holds the lane splines almost still until
        // SpawnersDelay.
        if (once1 == false)
        {
            ShowCountDown = false;
            RestartTime = 11;
            ResumeDelayTime = 6;
            ResumeDelayStart = false;

            GameTime = 0;

            paused = false;

            RaceWinReward = 50;

            score = 0;


            coins = 0;

            PickupPoints = 0;

            once = false;
            activeCanvas = false;
            StartTime = false;

            fillBooster = true;
            useBooster = false;

            counting = false;



            // All five coroutines start at once, so their delays overlap rather than chain: canvas
            // at 8 s, spline speeds at 13 s, countdown at 13.5 s, timer at 18 s, cabin removed at
            // 30 s.
            StartCoroutine(StartCountDown());
            StartCoroutine(SpawnersDelay());
            StartCoroutine(CanvasActivation());
            StartCoroutine(ActiveStartTime());
            StartCoroutine(DestroyDogsCabin());
            
            CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");


            // Random.Range with ints excludes the upper bound, so index is always a valid position
            // in StartPoints; the branches below cover only 0 to 3.
            index = Random.Range(0, StartPoints.Length);
            StartPoints[index].SetActive(true);


            // These labels are found by tag, replacing Inspector references; FindGameObjectWithTag
            // only returns active objects, so they must be active on the first frame.
            Timer = GameObject.FindGameObjectWithTag("Timer").GetComponent<Text>();
            LevelScore = GameObject.FindGameObjectWithTag("LevelScore").GetComponent<Text>();

            LevelCoins = GameObject.FindGameObjectWithTag("LevelCoins").GetComponent<Text>();

            GameObject.Find("VR_Canvas").SetActive(false);

            DistancePoints[index].SetActive(true);
            
            // Lane and speed band pick one finish marker. Bands 6–7 give coin and pickup times
            // 21/8 and hurdle times 20/7; 7–8 gives 20/7 and 19/6; 8–9 and 9–10 both give 19/6 and
            // 18/5. A speed below 6 or above 10 matches no band, so no marker is turned on and no
            // Winpoints are set.
            if (index == 0)
            {
                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint1[0].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;


                    // The lane's player dog and the static AIDogsRunning.Winpoints are given the
                    // same finish transform.
                    playerController[index].Winpoints = WinPoint1[0].transform;
                    AIDogsRunning.Winpoints = WinPoint1[0].transform;


                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint1[1].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;

                    playerController[index].Winpoints = WinPoint1[1].transform;
                    AIDogsRunning.Winpoints = WinPoint1[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint1[2].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint1[2].transform;
                    AIDogsRunning.Winpoints = WinPoint1[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint1[3].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint1[3].transform;
                    AIDogsRunning.Winpoints = WinPoint1[3].transform;
                }
            }
            else if (index == 1)
            {
                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint2[0].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime =21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;

                    playerController[index].Winpoints = WinPoint2[0].transform;
                    AIDogsRunning.Winpoints = WinPoint2[0].transform;
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint2[1].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;

                    playerController[index].Winpoints = WinPoint2[1].transform;
                    AIDogsRunning.Winpoints = WinPoint2[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint2[2].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint2[2].transform;
                    AIDogsRunning.Winpoints = WinPoint2[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint2[3].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint2[3].transform;
                    AIDogsRunning.Winpoints = WinPoint2[3].transform;
                }
            }
            else if (index == 2)
            {
                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint3[0].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;

                    playerController[index].Winpoints = WinPoint3[0].transform;
                    AIDogsRunning.Winpoints = WinPoint3[0].transform;
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint3[1].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;

                    playerController[index].Winpoints = WinPoint3[1].transform;
                    AIDogsRunning.Winpoints = WinPoint3[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint3[2].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint3[2].transform;
                    AIDogsRunning.Winpoints = WinPoint3[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint3[3].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint3[3].transform;
                    AIDogsRunning.Winpoints = WinPoint3[3].transform;
                }
            }
            else if (index == 3)
            {
                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint4[0].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;

                    playerController[index].Winpoints = WinPoint4[0].transform;
                    AIDogsRunning.Winpoints = WinPoint4[0].transform;
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint4[1].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;

                    playerController[index].Winpoints = WinPoint4[1].transform;
                    AIDogsRunning.Winpoints = WinPoint4[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint4[2].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint4[2].transform;
                    AIDogsRunning.Winpoints = WinPoint4[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint4[3].SetActive(true);

                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;

                    playerController[index].Winpoints = WinPoint4[3].transform;
                    AIDogsRunning.Winpoints = WinPoint4[3].transform;
                }
            }


            // The four result panels are found by tag while still active and then turned off;
            // keeping these references lets WinRace and LossRace turn them back on, since tag
            // lookups skip inactive objects.
            QuickRaceWinPanel = GameObject.FindGameObjectWithTag("QuickWin");
            QuickRaceLossPanel = GameObject.FindGameObjectWithTag("QuickLoss");
            BetRaceWinPanel = GameObject.FindGameObjectWithTag("BetWin");
            BetRaceLossPanel = GameObject.FindGameObjectWithTag("BetLoss");

            QuickRaceWinPanel.SetActive(false);
            QuickRaceLossPanel.SetActive(false);
            BetRaceWinPanel.SetActive(false);
            BetRaceLossPanel.SetActive(false);

            // MainCamera starts off while DogsDemoCamera shows the dogs; SwitchCamera swaps them
            // at 9 s.
            MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            CountDown = GameObject.FindGameObjectWithTag("CountDown");
            CountDown.SetActive(false);
            MainCamera.SetActive(false);
            DogsDemoCamera = GameObject.FindGameObjectWithTag("DogsDemo");
            Invoke("SwitchCamera", 9);

            // Passes the dog speed to the static moveSpeed and tempSpeed fields of
            // SpeederRunGame.SRGGameController.
            SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed;
            SpeederRunGame.SRGGameController.tempSpeed  = CurrentSpeed;

            // The lane splines run at .001 until SpawnersDelay gives them real speeds at 13 s.
            CoinSpline[index].ChangeSpeed(.001f);
            PickupSpline[index].ChangeSpeed(.001f);
            HurdlesSpline[index].ChangeSpeed(.001f);

            once1 = true;
        }

        if (StartTime)
        {
            GameTime += Time.deltaTime;
            // GameTime is cast to int before dividing, so minutes is whole minutes.
            int minutes = (int)GameTime / 60;
            float seconds = GameTime % 60;
            float fraction = (GameTime * 100) % 100;
            // Example: GameTime 75.25 gives minutes 1, seconds 15 and fraction 7525 % 100 = 25,
            // shown as "01:15.25"; each item is padded to two digits.
            Timer.text = string.Format("{00:00}:{01:00}.{02:00}", minutes, (int)seconds, (int)fraction);//format Timer
        }


        // Every frame the settings UI is overwritten from PlayerPrefs, so a change only lasts if
        // its handler saved it. Quality 2, 3 and 4 map to the simple, good and fantastic toggles,
        // and SetQualityLevel is applied again each frame.
        senstivity.value = PlayerPrefs.GetFloat("Senstivity");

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

        // A missing key reads as 0, so the sound and music toggles show off until 1 is saved;
        // AutoAttack 0 selects ManualAttack.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            gamesound.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            gamesound.isOn = false;
        }

        if (PlayerPrefs.GetInt("Music") == 1)
        {
            bgmusic.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Music") == 0)
        {
            bgmusic.isOn = false;
        }

        if (PlayerPrefs.GetInt("AutoAttack") == 1)
        {
            AutoAttack.isOn = true;
        }
        else if (PlayerPrefs.GetInt("AutoAttack") == 0)
        {
            ManualAttack.isOn = true;
        }

        // Matches the exact strings ChangeController saves ("tilt", "Touch", "Gamepad"). The
        // on-screen gamepad controller is hidden for tilt and touch, and for gamepad is shown only
        // after activeCanvas turns true at 8 s; any other value leaves these objects as they are.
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
            if (activeCanvas)
            {
            GamepadController.SetActive(true);
                
            }
        }
        // Score and coins shown live; score rises gradually because IncreaseScore adds one point
        // per step.
        LevelScore.text = score.ToString();
        LevelCoins.text = coins.ToString();



        // Panels move a fixed 150 units (settings) or 120 (pause, quit) per frame, which keeps
        // them moving while Time.timeScale is 0. The settings panel only moves while below its
        // show target or above its hide target, so the show target must sit higher.
        if (ShowSettingPanal == true)
        {
            if (settingpanel.transform.position.y < SettingPanalShowTarget.transform.position.y)
            {
                settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalShowTarget.transform.position, 150f);
            }
        }
        else if (HideSettingPanal == true)
        {
            if (settingpanel.transform.position.y > SettingPanalHideTarget.transform.position.y)
            {
                settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalHideTarget.transform.position, 150f);
                // MoveTowards returns the target exactly once it is within the step, so this
                // equality check can pass and turn the panel off.
                if (settingpanel.transform.position.y == SettingPanalHideTarget.transform.position.y)
                {
                    settingpanel.SetActive(false);
                }
            }
        }
        // The pause panel is never turned off here; it stays active at its hide position.
        if (ShowPausePanal == true)
        {
            pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalShowTarget.transform.position, 120f);
        }
        else if (HidePausePanal == true)
        {
            pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalHideTarget.transform.position, 120f);
        }

        if (ShowQuitPanal == true)
        {
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalShowTarget.transform.position, 120f);
        }
        else if (HideQuitPanal == true)
        {
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalHideTarget.transform.position, 120f);
            // As with settings, the quit panel is turned off once it reaches the hide target's
            // height.
            if (quitpanel.transform.position.y == QuitPanalHideTarget.transform.position.y)
            {
                quitpanel.SetActive(false);
            }
        }

        // Starts or resumes the counter sound while a result number is counting and pauses it as
        // soon as counting is false.
        if (counting == true)
        {
            if (ScoreCounterSound.GetComponent<AudioSource>().isPlaying == false)
            {
                Debug.Log("Counting :" + counting);
                ScoreCounterSound.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (ScoreCounterSound.GetComponent<AudioSource>().isPlaying == true)
            {
                ScoreCounterSound.GetComponent<AudioSource>().Pause();
            }
        }


        // Escape opens the pause menu; pause() toggles the music only when not already paused.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause();
        }



        // After a race, counts RestartTime down with scaled deltaTime and writes the truncated
        // value to the label named "CountDownRestart", found again each frame; 10.4 shows "Restart
        // In 10".
        if (ShowCountDown == true)
        {
            if (RestartTime > 0)
            {
                RestartTime -= Time.deltaTime;
                GameObject.Find("CountDownRestart").GetComponent<Text>().text = "Restart In " + ((int)RestartTime).ToString();
            }
        }
    }

    /// <summary>
    /// Runs through Invoke at 9 s: turns on the main camera, starts its jump and turns off the demo
    /// camera.
    /// </summary>
    void SwitchCamera()
    {
        MainCamera.SetActive(true);
        PlayerCameraJump();
        DogsDemoCamera.SetActive(false);
    }
    void HideBoostPopup()
    {
        BoostPopup.SetActive(false);
    }
    /// <summary>
    /// Sets fillBooster true again after 5 s of scaled time.
    /// </summary>
    IEnumerator BoosterDelay()
    {
        yield return new WaitForSeconds(5);
        fillBooster = true;
    }
    /// <summary>
    /// Opens the quit panel over play or over the pause menu. In the second case isPaused is set
    /// and the pause panel is turned off so only the quit panel shows; either way the walk button
    /// is hidden and time is frozen.
    /// </summary>
    public void quitgame()
    {

        PlaySliderSound();
        Debug.Log("Interstitial Ad Quit Game");

        if (pausepanel.activeInHierarchy == true)
        {
            isPaused = true;
            pausepanel.SetActive(false);
        }
        walkButton.SetActive(false);
        ShowQuitPanal = true;
        HideQuitPanal = false;

        Time.timeScale = 0;
        quitpanel.SetActive(true);
    }

    
    /// <summary>
    /// Plays the click and quits the application.
    /// </summary>
    public void yes()
    {
        PlayButtonPressSound();
        Application.Quit();
    }

    /// <summary>
    /// If the quit panel was opened from the pause menu, slides it away and brings the pause panel
    /// back with time still frozen; otherwise brings back the walk button and sets Time.timeScale
    /// to 1.
    /// </summary>
    public void no()
    {
        PlaySliderSound();
        if (isPaused == true)
        {
            ShowQuitPanal = false;
            HideQuitPanal = true;

            pausepanel.SetActive(true);

            isPaused = false;
        }
        else
        {
            walkButton.SetActive(true);
            ShowQuitPanal = false;
            HideQuitPanal = true;
            
            Time.timeScale = 1;
        }
    }

    

    /// <summary>
    /// Freezes play and slides the pause panel in. Checking paused first stops a second Escape
    /// press from toggling the music back on.
    /// </summary>
    public void pause()
    {
        PlaySliderSound();
        if (paused == false) BackGroundMusic();
        Debug.Log("Interstitial Ad Pause");

        pausepanel.SetActive(true);

        paused = true;
        ShowPausePanal = true;
        HidePausePanal = false;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Toggles the BGmusic source: starts it if stopped, stops it if playing, without reading the
    /// "Music" setting. pause, resume(1) and the 5 s Invoke after a race each flip it.
    /// </summary>
    private void BackGroundMusic()
    {
        Debug.Log("BG Music");
        if (BGmusic.GetComponent<AudioSource>().isPlaying == false)
        {
            BGmusic.GetComponent<AudioSource>().Play();
        }
        else if (BGmusic.GetComponent<AudioSource>().isPlaying == true)
        {
            BGmusic.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// 1 closes the pause menu and starts the resume countdown in Update; Time.timeScale stays 0
    /// until ResumeDelay. 2 returns from settings, sliding the settings panel out and the pause
    /// panel back in, setting paused to false and leaving Time.timeScale as it is. Any other value
    /// does nothing.
    /// </summary>
    public void resume(int i)
    {
        switch (i)
        {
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
    /// Called from Update when the resume countdown ends: hides both labels and lets time run
    /// again.
    /// </summary>
    void ResumeDelay()
    {
        ResumeDelayText_L.SetActive(false);
        ResumeDelayText_R.SetActive(false);

        Time.timeScale = 1;
    }
    /// <summary>
    /// Time.timeScale is global and keeps its value in the next scene, so it is set to 1 before
    /// build index 2 loads; TimeScaleZero loads the same index.
    /// </summary>
    public void restart()
    {
        Debug.Log("Interstitial Ad Restart");
        PlayButtonPressSound();


        Time.timeScale = 1;
        ShowSettingPanal = false;
        HideSettingPanal = true;
        paused = false;
        StartCoroutine(LoadAsynchronously(2));

    }


    /// <summary>
    /// Loads build index 0 after restoring normal time.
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
    /// Loads build index 1 after restoring normal time.
    /// </summary>
    public void Upgrade()
    {
        Time.timeScale = 1;
        PlayButtonPressSound();
        StartCoroutine(LoadAsynchronously(1));
    }

    

    /// <summary>
    /// Slides the settings panel in and the pause panel out; paused and Time.timeScale are left as
    /// they are.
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
    /// The click plays before the new value is saved, so it follows the previous "Sound" setting;
    /// the toggle state is then saved as 1 or 0.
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
    /// 1 saves auto attack, 2 saves manual; Update sets the matching toggle on the next frame.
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
    /// Choices 1 to 3 map to quality levels 2 to 4, applied now and saved; Update reapplies the
    /// saved level each frame. Other values are ignored.
    /// </summary>
    public void gameQuality(int i)
    {
        PlayToggleSound();
        
        switch(i)
        {
            case 1:
                {
                    QualitySettings.SetQualityLevel(2);
                    PlayerPrefs.SetInt("GameQuality", 2);
                    break;
                }
            case 2:
                {
                    QualitySettings.SetQualityLevel(3);
                    PlayerPrefs.SetInt("GameQuality", 3);
                    break;
                }
            case 3:
                {
                    QualitySettings.SetQualityLevel(4);
                    PlayerPrefs.SetInt("GameQuality", 4);
                    break;
                }
        }
    }
    /// <summary>
    /// Swaps the highlight objects and saves the controller string; the on-screen gamepad
    /// controller is not touched here, since Update sets it from the saved string on the next
    /// frame.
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
    /// Saves the slider value; Update writes the saved value back to the slider each frame.
    /// </summary>
    public void ChangeSenstivity()
    {
        PlayerPrefs.SetFloat("Senstivity", senstivity.value);
    }

    /// <summary>
    /// Sound, the music toggle and the restart countdown at 5 s happen whatever "GameType" is.
    /// Quick race adds score and 50 + coins (coins 12 gives +62); bet race adds score and 5 ×
    /// RaceBet + coins (bet 20, coins 12 gives +112). Any other GameType saves nothing and shows no
    /// panel.
    /// </summary>
    public void WinRace()
    {
        PlayWinSound();
        Invoke("BackGroundMusic", 5f);
         
        Invoke("InterstitialAd", 5f);
        if (PlayerPrefs.GetString("GameType") == "QuickRace")
        {
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RaceWinReward + coins);

            ShowQuickRaceWinPanel();
        }
        else if (PlayerPrefs.GetString("GameType") == "BetRace")
        {
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 5 * PlayerPrefs.GetInt("RaceBet") + coins);
            ShowBetRaceWinPanel();
        }
    }
    
    /// <summary>
    /// Sets ShowCountDown so Update starts counting RestartTime down on the restart label.
    /// </summary>
    void InterstitialAd()
    {
        ShowCountDown = true;
        Debug.Log("Interstitial Ad");
    }

    /// <summary>
    /// The panel is turned on before GameObject.Find because Find skips inactive objects; the other
    /// result panels were turned off in setup, so their children with the same names are skipped.
    /// </summary>
    void ShowQuickRaceWinPanel()
    {
        PlaySliderSound();
        
        QuickRaceWinPanel.SetActive(true);

        QuickWinPoints = GameObject.Find("reward").GetComponent<Text>();
        QuickWinCoins = GameObject.Find("coins").GetComponent<Text>();
        QuickWinLevelScore = GameObject.Find("score").GetComponent<Text>();
        QuickWinTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        QuickWinTotalScore = GameObject.Find("totalScore").GetComponent<Text>();



        // Numbers start counting 2 s after the panel opens; build index 2 loads 15 s after.
        Invoke("QuickWinTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// Race values count up from 0; the totals count from their value before this race, found by
    /// taking off what WinRace just added: old total 100, reward 50, coins 12 gives saved 162, so
    /// the counter runs from 100 to 162.
    /// </summary>
    void QuickWinTextIncreamentDelay()
    {
       

        
            StartCoroutine(ShowIncreamentalText(0, RaceWinReward, QuickWinPoints));
            StartCoroutine(ShowIncreamentalText(0, coins, QuickWinCoins));
            StartCoroutine(ShowIncreamentalText(0, score, QuickWinLevelScore));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (RaceWinReward+coins), PlayerPrefs.GetInt("TotalCoins"), QuickWinTotalCoins));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickWinTotalScore));
        
    }

    /// <summary>
    /// Same flow as the quick win panel, plus the "bet" label; the reward shown is 5 × RaceBet.
    /// </summary>
    void ShowBetRaceWinPanel()
    {
        PlaySliderSound();
        
        BetRaceWinPanel.SetActive(true);

        BetPoints_Win = GameObject.Find("bet").GetComponent<Text>();
        BetWinPoints = GameObject.Find("reward").GetComponent<Text>();
        BetWinCoins = GameObject.Find("coins").GetComponent<Text>();
        BetWinLevelScore = GameObject.Find("score").GetComponent<Text>();
        BetWinTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        BetWinTotalScore = GameObject.Find("totalScore").GetComponent<Text>();




        Invoke("BetWinTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// The old coin total is the saved total minus 5 × RaceBet + coins, matching what WinRace added
    /// for a bet race.
    /// </summary>
    void BetWinTextIncreamentDelay()
    {
        
            StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Win));
            StartCoroutine(ShowIncreamentalText(0, 5 * PlayerPrefs.GetInt("RaceBet"), BetWinPoints));
            StartCoroutine(ShowIncreamentalText(0, coins, BetWinCoins));
            StartCoroutine(ShowIncreamentalText(0, score, BetWinLevelScore));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (5 * PlayerPrefs.GetInt("RaceBet") + coins), PlayerPrefs.GetInt("TotalCoins"), BetWinTotalCoins));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetWinTotalScore));
        
    }

    /// <summary>
    /// Same timing as WinRace. A bet loss adds coins minus RaceBet (coins 12, bet 20 gives −8), and
    /// Update clamps a negative total to 0 on the next frame; a quick loss adds only coins. Score
    /// is added in both.
    /// </summary>
    public void LossRace()
    {
        PlayLoseSound();
        Invoke("BackGroundMusic", 5f);
        
        Invoke("InterstitialAd", 5f);
        if (PlayerPrefs.GetString("GameType") == "BetRace")
        {
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins-PlayerPrefs.GetInt("RaceBet"));
            ShowBetRaceLossPanel();
        }
        else if (PlayerPrefs.GetString("GameType") == "QuickRace")
        {
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
            ShowQuickRaceLossPanel();
        }

    }

    /// <summary>
    /// Same Find-after-activate order as the win panels, without a reward label.
    /// </summary>
    void ShowQuickRaceLossPanel()
    {
        PlaySliderSound();
        
        QuickRaceLossPanel.SetActive(true);

        
        QuickLossCoins = GameObject.Find("coins").GetComponent<Text>();
        QuickLossLevelScore = GameObject.Find("score").GetComponent<Text>();
        QuickLossTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        QuickLossTotalScore = GameObject.Find("totalScore").GetComponent<Text>();


        Invoke("QuickLossTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// Totals count from the saved value minus what LossRace added for a quick race.
    /// </summary>
    void QuickLossTextIncreamentDelay()
    {
        
            StartCoroutine(ShowIncreamentalText(0, coins, QuickLossCoins));
            StartCoroutine(ShowIncreamentalText(0, score, QuickLossLevelScore));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - coins, PlayerPrefs.GetInt("TotalCoins"), QuickLossTotalCoins));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickLossTotalScore));
        
    }

    /// <summary>
    /// Shows the bet amount along with coins, score and totals.
    /// </summary>
    void ShowBetRaceLossPanel()
    {
        PlaySliderSound();
        
        BetRaceLossPanel.SetActive(true);

        BetPoints_Loss = GameObject.Find("bet").GetComponent<Text>();
        BetLossCoins = GameObject.Find("coins").GetComponent<Text>();
        BetLossLevelScore = GameObject.Find("score").GetComponent<Text>();
        BetLossTotalCoins = GameObject.Find("totalCoins").GetComponent<Text>();
        BetLossTotalScore = GameObject.Find("totalScore").GetComponent<Text>();



        Invoke("BetLossTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15f);
    }
    /// <summary>
    /// The coin total counts from the saved value minus coins; the bet shown is not part of that
    /// start value.
    /// </summary>
    void BetLossTextIncreamentDelay()
    {


        
            StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Loss));

            StartCoroutine(ShowIncreamentalText(0, coins, BetLossCoins));
            StartCoroutine(ShowIncreamentalText(0, score, BetLossLevelScore));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - coins, PlayerPrefs.GetInt("TotalCoins"), BetLossTotalCoins));
            StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetLossTotalScore));



        
    }
    /// <summary>
    /// coin adds one coin and 5 score, smallbone adds 20 score, bigbone adds 150 to PickupPoints
    /// only; any other string is ignored. Score goes up over several frames, not at once.
    /// </summary>
    public void PickupMethod(string s)
    {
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
    /// Adds one point per step; .0075 s is shorter than a typical frame, so it usually adds about
    /// one point per frame, and 20 points take about 20 frames. Overlapping pickups each run their
    /// own coroutine and all add to score.
    /// </summary>
    public IEnumerator IncreaseScore(int scr)
    {
        for (int i = 0; i < scr; i++)
        {
            yield return new WaitForSeconds(.0075f);
            score++;
            

        }



    }
    /// <summary>
    /// Writes every integer from startVal to EndVal inclusive, one per wait; if startVal is greater
    /// than EndVal the loop never runs, so the label and counting stay as they were. All counters
    /// running at once share counting, so it follows whichever one stepped last.
    /// </summary>
    IEnumerator ShowIncreamentalText(int startVal, int EndVal, Text ValToChange)

    {
        {
            for (int i = startVal; i <= EndVal; i++)
            {
                yield return new WaitForSeconds(.0075f);
                ValToChange.text = i.ToString();
                counting = true;
                if (i == EndVal)
                {
                    counting = false;
                }
            }
        }
    }
    /// <summary>
    /// Loads build index 2; each result panel calls this through Invoke 15 s after opening.
    /// </summary>
    public void TimeScaleZero()
    {
        StartCoroutine(LoadAsynchronously(2));
    }

    /// <summary>
    /// The parameter index is a build index and hides the start-lane index field inside this
    /// method. The loop only yields each frame until the load is done.
    /// </summary>
    IEnumerator LoadAsynchronously(int index)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(index);

        while (!operation.isDone)
        {
            yield return null;
        }
    }
    /// <summary>
    /// Each Down/Up pair sets a flag on press and clears it on release on the current lane's player
    /// dog, so both handlers must be wired to the same button.
    /// </summary>
    public void RunFastPointerDown()
    {
        playerController[index].runfast = true;
    }
    public void RunFastPointerUp()
    {
        playerController[index].runfast = false;

    }
    public void RunSlowPointerDown()
    {
        playerController[index].runslow = true;
    }
    public void RunSlowPointerUp()
    {
        playerController[index].runslow = false;
    }

    /// <summary>
    /// Press and release handlers for the cycleSlow flag of the current lane's dog.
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
    /// Press and release handlers for the BoosterSlow flag of the current lane's dog.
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
