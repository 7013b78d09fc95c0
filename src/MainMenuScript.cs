/*
 * Runs the main menu scene: on first launch it seeds the saved settings and player progress, and
 * on later launches it applies the saved values to the settings UI. UI buttons, toggles and the
 * slider call the public methods, which save choices under string keys and switch panels on or
 * off. Choosing a module, then a quick or bet mode, writes "GameType", and startgame reads it
 * later to pick which scene to load. Popups enable a Blur effect on the main camera, and their
 * close paths turn it off again. Timed steps are scheduled with Invoke by method name, so renaming
 * those methods stops them from running, with no compile error.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Unity calls Awake, Start and Update. All other public methods are meant to be wired to UI events
/// in the scene, so their int parameters are the codes set there.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public Text totalScore; //total score
    public Text totalCoins; //total coins

    /// <summary>
    /// Left and right copies of the countdown, the loading text and the loading panels are always
    /// switched together, so both views of the VR camera show the same thing.
    /// </summary>
    public Text CountDown_L; //countdown
    public Text CountDown_R; //countdown
    public GameObject VR_Camera;
    public GameObject MainCamera;

    public GameObject mainmenu; //main menu object
    public GameObject rightPanal;
    public GameObject quitpanel; //quit panel
    public GameObject settingpanel; //setting panel
    public GameObject ButtonPressSound; //play when button is pressed
    public GameObject SliderSound; //play when slider is dragged
    public GameObject ToggleSound; //play when toggle is using

    public GameObject instructions; // instructions before start the race
    public GameObject splash; //banner
    public GameObject LoadingText_L;
    public GameObject LoadingText_R;
    public GameObject loadingpanel_L;
    public GameObject loadingpanel_R;
    public GameObject LoadingRabbit;
    public GameObject DemoDogs;

    /// <summary>
    /// Each controller option has a normal and a selected graphic. Exactly one of each pair is
    /// shown, set both in Start and in ChangeController.
    /// </summary>
    public GameObject TiltNormal;
    public GameObject TiltSelected;
    public GameObject GamepadNormal;
    public GameObject GamepadSelected;

    public GameObject GameTitle;

    /// <summary>
    /// Empty markers whose positions the quit panel slides toward in Update, to show or to hide it.
    /// </summary>
    public GameObject QuitPanalShowTarget; // position of the panal
    public GameObject QuitPanalHideTarget;

    public GameObject BetPopup;
    public GameObject ComingSoonPopup;

    public GameObject PlayButton; //Play Button

    /// <summary>
    /// Module panels that GameModules shows one at a time. setting() hides all three before it
    /// opens the settings panel.
    /// </summary>
    public GameObject RacingModule; //if is Racing Module
    public GameObject HuntingModule; //if is Hunting Module
    public GameObject HuntingRaceModule; //if is HuntingRace Module

    public GameObject DefaultImage;
    public GameObject RacingImage;
    public GameObject HuntingImage;
    public GameObject HuntingRaceImage;

    /// <summary>
    /// Bet popups for each module. QuickMode hides them and BetMode shows them. The Play button
    /// stays hidden until a quick mode is chosen or SelectBet accepts a stake.
    /// </summary>
    public GameObject RacingBets; // Betting popup for racing
    public GameObject HuntingBets; // Betting popup for Hunting
    public GameObject HuntingRaceBets; // Betting popup for HuntingRace

    public Toggle gamesound;
    public Toggle bgmusic;
    public Toggle simple;
    public Toggle good;
    public Toggle fantastic;
    public Toggle AutoAttack;
    public Toggle ManualAttack;
    public Slider senstivity;

    /// <summary>
    /// Only one of these two flags is true at a time. quitgame sets Show, and no() sets Hide, so
    /// Update slides the panel in one direction only.
    /// </summary>
    private bool ShowQuitPanal; // if quit panel is showing
    private bool HideQuitPanal; // if quit panel is hiding

    /// <summary>
    /// startGame turns on the countdown in Update. _time is the countdown value in seconds. It
    /// starts at 11 so the first number shown is 10.
    /// </summary>
    private bool play; //start to play game
    private bool startGame;
    private float _time; //main menu play time

    private void Awake()
    {
        // Blank values mean no mode has been chosen yet. If Play is pressed now, startgame matches
        // none of its GameType branches and loads nothing. Awake runs before Start and before any
        // UI callback.
        PlayerPrefs.SetString("GameType", " "); // set game type to blank
        PlayerPrefs.SetString("GameModule", " "); // set game module to blank
    }

    // Use this for initialization
    void Start()
    {
        // Resets the saved bet to 0 for each visit to the menu, so a stake from an earlier round
        // is not carried into the next one.
        PlayerPrefs.SetInt("GameOver", 0);

        // Resets the countdown to 11 each time the menu starts.
        _time = 11f;

        // The banner is requested only when the device reports some network reachability.
        // startgame and quitgame use the same check before they call AdsManager.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AdsManager.instance.ShowBanner();
        }

        //getting main camera
        MainCamera = GameObject.FindGameObjectWithTag("MainCamera");

        //to disable sleeping
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Set the bet to zero
        PlayerPrefs.SetInt("RaceBet", 0);

        //if is played before
        if (PlayerPrefs.HasKey("FirstTime"))
        {
            //set setting variables values
            senstivity.value = PlayerPrefs.GetFloat("Senstivity");
            // Saved quality codes 2, 3 and 4 map to the simple, good and fantastic toggles and to
            // the same QualitySettings level. Any other saved value leaves both the toggles and
            // the quality level as they are.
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
            // Setting both attack toggles keeps them exclusive. Setting isOn from code may also
            // fire the toggles' change callbacks, which call AutoAttackToggle.
            if (PlayerPrefs.GetInt("AutoAttack") == 1)
            {
                AutoAttack.isOn = true;
                ManualAttack.isOn = false;
            }
            else if (PlayerPrefs.GetInt("AutoAttack") == 0)
            {
                ManualAttack.isOn = true;
                AutoAttack.isOn = false;
            }
            // The controller string is compared case-sensitively, so only "tilt" and "Gamepad"
            // match, as written by ChangeController. Any other value leaves the graphics as the
            // scene placed them.
            if (PlayerPrefs.GetString("Controller") == "tilt")
            {
                TiltSelected.SetActive(true);
                TiltNormal.SetActive(false);
                GamepadNormal.SetActive(true);
                GamepadSelected.SetActive(false);
            }
            else if (PlayerPrefs.GetString("Controller") == "Gamepad")
            {
                TiltSelected.SetActive(false);
                TiltNormal.SetActive(true);
                GamepadNormal.SetActive(false);
                GamepadSelected.SetActive(true);
            }
        }
        else //if is playing first time
        {
            // The "FirstTime" key is the only first-run marker. Once it is set, every later launch
            // takes the branch above and reads the values written here.
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetFloat("DalmatianSpeed", 6f);
            PlayerPrefs.SetFloat("CurrentDogSpeed", 6f);
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("LevelScore", 0);
            PlayerPrefs.SetInt("TotalScore", 0);
            PlayerPrefs.SetInt("TotalCoins", 0);
            PlayerPrefs.SetString("Controller","tilt");
            PlayerPrefs.SetInt("CurrentDog", 0);
            PlayerPrefs.SetInt("PlayerDogs", 0);
            PlayerPrefs.SetFloat("Senstivity", 0.5f);
            PlayerPrefs.SetInt("GameQuality", 4);
            PlayerPrefs.SetInt("UpgradeValue1", 0);
            PlayerPrefs.SetInt("UpgradeValue2", 0);
            PlayerPrefs.SetInt("UpgradeValue3", 0);
            PlayerPrefs.SetInt("UpgradeValue4", 0);
            PlayerPrefs.SetInt("UpgradeValue5", 0);
            PlayerPrefs.SetInt("UpgradeValue6", 0);
            PlayerPrefs.SetInt("UpgradeValue7", 0);
            PlayerPrefs.SetInt("AutoAttack", 1);
            // On first run only the attack toggles are set from code. The other toggles and the
            // slider keep their values from the scene, although defaults such as Senstivity 0.5
            // and GameQuality 4 are saved.
            ManualAttack.isOn = false;
            AutoAttack.isOn = true;
            PlayerPrefs.SetInt("RabbitHuntPlayerDog", 0);
        }

        //set total score
        totalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();

        //set total coins
        totalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown runs once GameStartDelay sets startGame. Casting to int drops the
        // fraction, so at _time 10.4 both labels show "10". Once _time is at or below 1, after
        // about ten seconds, the labels are hidden, which is before the scene load scheduled at 13
        // seconds.
        if(startGame)
        {
            _time -= Time.deltaTime;
            CountDown_L.text = ((int)_time).ToString();
            CountDown_R.text = ((int)_time).ToString();
            if(_time <= 1f)
            {
               CountDown_L.gameObject.SetActive(false);
               CountDown_R.gameObject.SetActive(false);
            }
        }

        // Score and coins are re-read from PlayerPrefs every frame, so a change saved by any code
        // appears on the next frame.
        totalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
        totalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        //if back button is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is also the Android back button. Each press calls quitgame again, which can
            // request another ad and restarts the slide-in.
            quitgame();
        }

        //if quit panel is showing
        if (ShowQuitPanal)
        {
            //move quit panel to show panel position
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalShowTarget.transform.position, 120f);
        }
        //if quit panel is hiding
        else if (HideQuitPanal)
        {
            //move quit panel to hide panel position
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalHideTarget.transform.position, 120f);

            //when quit panel reached hide panel position, disable quit panel
            if (quitpanel.transform.position.y == QuitPanalHideTarget.transform.position.y)
            {
                // Update moves the panel by up to 120 units per frame, not scaled by frame time.
                // MoveTowards returns the target itself once it is within that distance, so this
                // exact y comparison becomes true on the frame it arrives.
                quitpanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The three Play*Sound helpers create a copy of a sound prefab and destroy it after its clip
    /// length. The prefab needs an AudioSource with a clip assigned. They play only while the saved
    /// "Sound" value is 1.
    /// </summary>
    void PlaySliderSound()
    {
        //if sound is on, play slider sound
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            // The copy is placed at this menu object's position and rotation.
            GameObject soundEffect = Instantiate(SliderSound, transform.position, transform.rotation);
            Destroy(soundEffect, soundEffect.transform.GetComponent<AudioSource>().clip.length);
        }
    }

    void PlayButtonPressSound()
    {
        //if sound is on, play button sound
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject soundEffect = Instantiate(ButtonPressSound, transform.position, transform.rotation);
            Destroy(soundEffect, soundEffect.transform.GetComponent<AudioSource>().clip.length);
        }
    }

    void PlayToggleSound()
    {
        //if sound is on, play toggle sound
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject soundEffect = Instantiate(ToggleSound, transform.position, transform.rotation);
            Destroy(soundEffect, soundEffect.transform.GetComponent<AudioSource>().clip.length);
        }
    }

    /// <summary>
    /// Both branches play the toggle sound before saving. When sound is turned off, the saved value
    /// is still 1 at that moment, so the click is still heard.
    /// </summary>
    public void gameSoundToggle()
    {
        //if game sound is turn on
        if (gamesound.isOn)
        {
            PlayToggleSound();
            PlayerPrefs.SetInt("Sound", 1);
        }
        //if game sound is turn off
        else if (!gamesound.isOn)
        {
            PlayToggleSound();
            PlayerPrefs.SetInt("Sound", 0);
        }
    }

    /// <summary>
    /// Background music is the AudioSource on this same object. Enabling or disabling that
    /// component starts or stops it, and the choice is saved as 1 or 0.
    /// </summary>
    public void bgmusicToggle()
    {
        //if background music is turn on
        if (bgmusic.isOn)
        {
            PlayerPrefs.SetInt("Music", 1);
            transform.GetComponent<AudioSource>().enabled = true;
        }
        //if background music is turn off
        else if (!bgmusic.isOn)
        {
            PlayerPrefs.SetInt("Music", 0);
            transform.GetComponent<AudioSource>().enabled = false;
        }
    }

    /// <summary>
    /// Code 1 saves AutoAttack as 1 and code 2 saves it as 0. Other codes do nothing, not even play
    /// the sound.
    /// </summary>
    public void AutoAttackToggle(int i)
    {
        if (i == 1)
        {
            PlayerPrefs.SetInt("AutoAttack", 1);
            PlayToggleSound();
        }
        else if(i == 2)
        {
            PlayerPrefs.SetInt("AutoAttack", 0);
            PlayToggleSound();
        }
    }

    /// <summary>
    /// Shows the quit confirmation. It blurs the main camera, hides the title and starts the
    /// slide-in that Update performs. The panel is activated here but only deactivated by Update
    /// after no() slides it back out.
    /// </summary>
    public void quitgame()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet1); // show ads
        }
        PlaySliderSound();
        Debug.Log("Interstitial Ad Quit Game");
        MainCamera.GetComponent<Blur>().enabled = true;
        ShowQuitPanal = true;
        HideQuitPanal = false;
        GameTitle.SetActive(false);
        quitpanel.SetActive(true);
    }

    /// <summary>
    /// Application.Quit ends the app on device builds. In the editor it has no effect, so the panel
    /// stays open.
    /// </summary>
    public void yes()
    {
        PlayButtonPressSound();
        Application.Quit();
    }

    /// <summary>
    /// Starts the slide-out and removes the blur at once. The panel object itself is disabled
    /// later, by Update.
    /// </summary>
    public void no()
    {
        PlaySliderSound();
        ShowQuitPanal = false;
        HideQuitPanal = true;
        GameTitle.SetActive(true);
        MainCamera.GetComponent<Blur>().enabled = false;
    }

    /// <summary>
    /// The three GameType branches differ only in the scene they load, and the racing branch also
    /// hides LoadingRabbit. In each one, GameStartDelay starts the countdown, instructions replace
    /// the splash at 6 seconds, and the scene loads at 13 seconds. The main menu and right panel
    /// are hidden even when GameType matches no branch.
    /// </summary>
    public void startgame()
    {
        mainmenu.SetActive(false);
        rightPanal.SetActive(false);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AdsManager.instance.HideBanner();
        }

        PlayButtonPressSound();

        if (PlayerPrefs.GetString("GameType") == "QuickRace" || PlayerPrefs.GetString("GameType") == "BetRace")
        {
            // Switches to the VR camera by disabling only the Camera component of the main camera.
            // The object stays active, so its Blur component is still reachable.
            VR_Camera.SetActive(true);
            MainCamera.GetComponent<Camera>().enabled = false;
            loadingpanel_L.SetActive(true);
            LoadingRabbit.SetActive(false);
            loadingpanel_R.SetActive(true);
            DemoDogs.SetActive(true);
            Invoke("GameStartDelay", 0f);
            Invoke("ShowInstructions", 6f);
            Invoke("LoadRacingScene", 13f); // start game after 13 seconds
        }
        else if (PlayerPrefs.GetString("GameType") == "QuickHunting" || PlayerPrefs.GetString("GameType") == "BetHunting")
        {
            VR_Camera.SetActive(true);
            MainCamera.GetComponent<Camera>().enabled = false;
            loadingpanel_L.SetActive(true);
            loadingpanel_R.SetActive(true);
            DemoDogs.SetActive(true);
            Invoke("GameStartDelay", 0f);
            Invoke("ShowInstructions", 6f);
            Invoke("LoadHuntingScene", 13f); // start game after 13 seconds
        }
        else if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace" || PlayerPrefs.GetString("GameType") == "BetHuntingRace")
        {
            VR_Camera.SetActive(true);
            MainCamera.GetComponent<Camera>().enabled = false;
            loadingpanel_L.SetActive(true);
            loadingpanel_R.SetActive(true);
            DemoDogs.SetActive(true);
            Invoke("GameStartDelay", 0f);
            Invoke("ShowInstructions", 6f);
            Invoke("LoadHuntingRaceScene", 13f); // start game after 13 seconds
        }
    }

    /// <summary>
    /// Called through Invoke from startgame. It shows the countdown labels and sets the flag that
    /// makes Update count down.
    /// </summary>
    void GameStartDelay()
    {
       startGame = true;
       Debug.Log("Start Game " + startGame);
       CountDown_L.gameObject.SetActive(true);
       CountDown_R.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs 6 seconds after startgame. It swaps the splash and loading text for the instructions
    /// while the countdown keeps running.
    /// </summary>
    void ShowInstructions()
    {
        splash.SetActive(false);
        LoadingText_L.SetActive(false);
        LoadingText_R.SetActive(false);
        instructions.SetActive(true);
    }

    /// <summary>
    /// Codes 1, 2 and 3 select racing, hunting and hunting race. Each shows that module's image and
    /// panel and hides the other two, closes its bet popup and hides Play until a mode is picked.
    /// The default image is hidden for any of the three codes.
    /// </summary>
    public void GameModules(int i)
    {
        PlayButtonPressSound();

        if (i == 1)
        {
             DefaultImage.SetActive(false);
             RacingImage.SetActive(true);
             RacingModule.SetActive(true);
             HuntingImage.SetActive(false);
             HuntingModule.SetActive(false);
             HuntingRaceImage.SetActive(false);
             HuntingRaceModule.SetActive(false);
             RacingBets.SetActive(false);
             PlayButton.SetActive(false);
        }
        else if (i == 2)
        {
             DefaultImage.SetActive(false);
             RacingImage.SetActive(false);
             RacingModule.SetActive(false);
             HuntingImage.SetActive(true);
             HuntingModule.SetActive(true);
             HuntingRaceImage.SetActive(false);
             HuntingRaceModule.SetActive(false);
             HuntingBets.SetActive(false);
             PlayButton.SetActive(false);
        }
        else if (i == 3)
        {
             DefaultImage.SetActive(false);
             RacingImage.SetActive(false);
             RacingModule.SetActive(false);
             HuntingImage.SetActive(false);
             HuntingModule.SetActive(false);
             HuntingRaceImage.SetActive(true);
             HuntingRaceModule.SetActive(true);
             HuntingRaceBets.SetActive(false);
             PlayButton.SetActive(false);
        }
    }

    /// <summary>
    /// Saves a Quick* GameType and shows Play at once, because no stake is needed. Only the chosen
    /// module's bet popup is closed.
    /// </summary>
    public void QuickMode(int i)
    {
        PlayButtonPressSound();

        if (i == 1)
        {
            PlayerPrefs.SetString("GameType", "QuickRace");
            PlayButton.SetActive(true);
            RacingBets.SetActive(false);
        }
        else if (i == 2)
        {
            PlayerPrefs.SetString("GameType", "QuickHunting");
            PlayButton.SetActive(true);
            HuntingBets.SetActive(false);
        }
        else if (i == 3)
        {
            PlayerPrefs.SetString("GameType", "QuickHuntingRace");
            PlayButton.SetActive(true);
            HuntingRaceBets.SetActive(false);
        }
    }

    /// <summary>
    /// Saves a Bet* GameType and opens that module's bet popup. Play stays hidden until SelectBet
    /// accepts a stake.
    /// </summary>
    public void BetMode(int i)
    {
        PlayButtonPressSound();

        if (i == 1)
        {
            PlayerPrefs.SetString("GameType", "BetRace");
            RacingBets.SetActive(true);
            PlayButton.SetActive(false);
        }
        else if (i == 2)
        {
            PlayerPrefs.SetString("GameType", "BetHunting");
            HuntingBets.SetActive(true);
            PlayButton.SetActive(false);
        }
        else if(i == 3)
        {
            PlayerPrefs.SetString("GameType", "BetHuntingRace");
            HuntingRaceBets.SetActive(true);
            PlayButton.SetActive(false);
        }
    }

    /// <summary>
    /// The Animator gets the "Hide" trigger first. Deactivation and blur removal wait 0.5 seconds,
    /// so the close animation can play before the object is disabled.
    /// </summary>
    public void CloseBetPopUp()
    {
        BetPopup.GetComponent<Animator>().SetTrigger("Hide");
        PlaySliderSound();
        Invoke("HideBetPopup", 0.5f);
    }

    public void CloseComingSoonPopup()
    {
        ComingSoonPopup.GetComponent<Animator>().SetTrigger("Hide");
        PlaySliderSound();
        Invoke("HideComingSoonPopup", 0.5f);
    }

    /// <summary>
    /// Paired by name with CloseBetPopUp's Invoke. It removes the blur that SelectBet turned on.
    /// </summary>
    void HideBetPopup()
    {
        BetPopup.SetActive(false);
        MainCamera.GetComponent<Blur>().enabled = false;
    }

    void HideComingSoonPopup()
    {
        ComingSoonPopup.SetActive(false);
        MainCamera.GetComponent<Blur>().enabled = false;
    }

    /// <summary>
    /// Codes 1 to 5 map to stakes of 50, 100, 250, 500 and 1000 coins. For example, with 120 coins,
    /// code 2 saves RaceBet 100 and shows Play, while code 3 opens the not-enough-coins popup and
    /// hides Play. TotalCoins is only compared here, not changed. A refused pick keeps any earlier
    /// RaceBet value.
    /// </summary>
    public void SelectBet(int i)
    {
        if (i == 1)
        {
            if (PlayerPrefs.GetInt("TotalCoins") >= 50)
            {
                PlayButtonPressSound();
                PlayerPrefs.SetInt("RaceBet", 50); // SELECT 50 COINS TO SPEND FOR BET
                PlayButton.SetActive(true);
            }
            else
            {
                PlaySliderSound();
                PlayButton.SetActive(false);
                MainCamera.GetComponent<Blur>().enabled = true;
                BetPopup.SetActive(true);
            }
        }
        else if (i == 2)
        {
            if (PlayerPrefs.GetInt("TotalCoins") >= 100)
            {
                PlayButtonPressSound();
                PlayerPrefs.SetInt("RaceBet", 100); // SELECT 100 COINS TO SPEND FOR BET
                PlayButton.SetActive(true);
            }
            else
            {
                PlaySliderSound();
                PlayButton.SetActive(false);
                MainCamera.GetComponent<Blur>().enabled = true;
                BetPopup.SetActive(true);
            }
        }
        else if (i == 3)
        {
            if (PlayerPrefs.GetInt("TotalCoins") >= 250)
            {
                PlayButtonPressSound();
                PlayerPrefs.SetInt("RaceBet", 250); // SELECT 250 COINS TO SPEND FOR BET
                PlayButton.SetActive(true);
            }
            else
            {
                PlaySliderSound();
                PlayButton.SetActive(false);
                MainCamera.GetComponent<Blur>().enabled = true;
                BetPopup.SetActive(true);
            }
        }
        else if (i == 4)
        {
            if (PlayerPrefs.GetInt("TotalCoins") >= 500)
            {
                PlayButtonPressSound();
                PlayerPrefs.SetInt("RaceBet", 500); // SELECT 500 COINS TO SPEND FOR BET
                PlayButton.SetActive(true);
            }
            else
            {
                PlaySliderSound();
                PlayButton.SetActive(false);
                MainCamera.GetComponent<Blur>().enabled = true;
                BetPopup.SetActive(true);
            }
        }
        else if (i == 5)
        {
            if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
            {
                PlayButtonPressSound();
                PlayerPrefs.SetInt("RaceBet", 1000); // SELECT 1000 COINS TO SPEND FOR BET
                PlayButton.SetActive(true);
            }
            else
            {
                PlaySliderSound();
                PlayButton.SetActive(false);
                MainCamera.GetComponent<Blur>().enabled = true;
                BetPopup.SetActive(true);
            }
        }
    }

    /// <summary>
    /// These three methods are called only by name through Invoke from startgame. They load build
    /// indices 2, 3 and 4, for racing, hunting and hunting race.
    /// </summary>
    void LoadRacingScene()
    {
        StartCoroutine(LoadAsynchronously(2));
    }

    void LoadHuntingScene()
    {
        StartCoroutine(LoadAsynchronously(3));
    }

    void LoadHuntingRaceScene()
    {
        StartCoroutine(LoadAsynchronously(4));
    }

    /// <summary>
    /// Only code 1, the settings panel, is handled. Its Animator bool "Hide" is set, and the panel
    /// is disabled one second later by HideSetting.
    /// </summary>
    public void back(int i)
    {
        if (i == 1) // when in setting
        {
            settingpanel.GetComponent<Animator>().SetBool("Hide", true);
            PlaySliderSound();
            Invoke("HideSetting", 1);
        }
    }

    /// <summary>
    /// Undoes what setting() turned on: the blur, the settings panel and the hidden title. Any
    /// module panels setting() closed stay closed.
    /// </summary>
    void HideSetting()
    {
        MainCamera.GetComponent<Blur>().enabled = false;
        settingpanel.SetActive(false);
        GameTitle.SetActive(true);
    }

    /// <summary>
    /// Requests an ad only when there is network reachability and AdsManager.datePassed is true. It
    /// then loads build index 1 without waiting for the ad.
    /// </summary>
    public void InAppStore()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet2);
        }
        Debug.Log("Interstitial Ad Dog Selection");
        PlayButtonPressSound();
        StartCoroutine(LoadAsynchronously(1));
    }

    /// <summary>
    /// Waits each frame until the scene at the given build index finishes loading. The single-scene
    /// load replaces this menu scene, which also ends this coroutine.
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
    /// Uses the same ad condition as InAppStore. All module panels are closed so they do not show
    /// behind the settings panel.
    /// </summary>
    public void setting()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet2);
        }
        PlaySliderSound();
        Debug.Log("Interstitial Ad Setting");
        MainCamera.GetComponent<Blur>().enabled = true;
        RacingModule.SetActive(false);
        HuntingModule.SetActive(false);
        HuntingRaceModule.SetActive(false);
        settingpanel.SetActive(true);
        GameTitle.SetActive(false);
    }

    /// <summary>
    /// Codes 1, 2 and 3 map to quality levels 2, 3 and 4. For example, gameQuality(2) applies level
    /// 3 and saves 3. Start reads that saved value on the next launch to pick the matching toggle.
    /// </summary>
    public void gameQuality(int i)
    {
        if (i == 1)
        {
            QualitySettings.SetQualityLevel(2);
            PlayerPrefs.SetInt("GameQuality", 2);
            PlayToggleSound();

        }
        else if (i == 2)
        {
            QualitySettings.SetQualityLevel(3);
            PlayerPrefs.SetInt("GameQuality", 3);
            PlayToggleSound();

        }
        else if (i == 3)
        {
            QualitySettings.SetQualityLevel(4);
            PlayerPrefs.SetInt("GameQuality", 4);
            PlayToggleSound();

        }
    }

    /// <summary>
    /// Only codes 1 (tilt) and 3 (gamepad) are handled. Any other code just plays the button sound.
    /// </summary>
    public void ChangeController(int i)
    {
        PlayButtonPressSound();

        if (i == 1)
        {
            TiltSelected.SetActive(true);
            TiltNormal.SetActive(false);

            GamepadNormal.SetActive(true);
            GamepadSelected.SetActive(false);

            PlayerPrefs.SetString("Controller", "tilt");
        }
        else if (i == 3)
        {
            TiltSelected.SetActive(false);
            TiltNormal.SetActive(true);

            GamepadNormal.SetActive(false);
            GamepadSelected.SetActive(true);

            PlayerPrefs.SetString("Controller", "Gamepad");
        }
    }

    /// <summary>
    /// Saves the slider's current value on every change. Start loads it back into the slider on
    /// later launches.
    /// </summary>
    public void ChangeSenstivity()
    {
        PlayerPrefs.SetFloat("Senstivity", senstivity.value);
    }

    /// <summary>
    /// Opens an external store page in the system browser or app. The menu scene stays loaded.
    /// </summary>
    public void moreGames()
    {
        Debug.Log("More Games");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Simple3DLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ExampleStudio.RealDogsRacingRabbitHunter");
    }

    /// <summary>
    /// championship and shop both only blur the camera and open the coming-soon popup.
    /// CloseComingSoonPopup is the path that hides it and removes the blur.
    /// </summary>
    public void championship()
    {
        MainCamera.GetComponent<Blur>().enabled = true;
        PlaySliderSound();
        ComingSoonPopup.SetActive(true);
    }

    public void shop()
    {
        MainCamera.GetComponent<Blur>().enabled = true;
        PlaySliderSound();
        ComingSoonPopup.SetActive(true);
    }

    /// <summary>
    /// Opens the same store page as moreGames, not a separate page.
    /// </summary>
    public void FacebookLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
