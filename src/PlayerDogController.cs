/*
 * Drives the player's dog through a race or hunt scene. On the first frame with Time.timeScale
 * equal to 1 it reads the saved dog, speed and sound settings and shows the chosen dog. It then
 * schedules a timed intro of cabin doors, sounds and idle poses that ends in run(), which sets
 * runNow. From then on Update reads keyboard and accelerometer input, picks a speed mode (normal,
 * slow, booster, cycle), writes it into the static SRGGameController.moveSpeed and the animators,
 * fills the progress slider, and in hunting scenes measures the rabbit distance for auto attack.
 * Public methods called from outside flip the shared flags that Update reads, and many timed steps
 * run through Invoke by method name, so renaming those methods breaks the calls.
 */
using PopulationEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using SpeederRunGame;

public class PlayerDogController : MonoBehaviour
{
	
    /// <summary>
    /// pickupStatus shows the remaining booster or cycle time as time * 0.125, so 8 seconds maps to
    /// 1 and 0 seconds to 0; distanceMeter shows race progress in scenes other than
    /// GameplayHunting.
    /// </summary>
    public Slider pickupStatus,distanceMeter;
    public SRGGameController srgcontroller;
    /// <summary>
    /// Indexed by currentDog; the matching collider is enabled only while the booster (AutoForce)
    /// or cycle (AutoForceCycle) mode is active.
    /// </summary>
    public BoxCollider[] AutoForce;
    public BoxCollider[] AutoForceCycle;
    /// <summary>
    /// Enabled by attack() and disabled again by attackToRun after 0.2 or 0.45 seconds.
    /// </summary>
    public CapsuleCollider[] attackColliderSimpleDog, attackColliderCycleDog;
    private AudioSource audioSource;
    /// <summary>
    /// Every array here is indexed by currentDog, so each must have an entry for every selectable
    /// dog; Canvas entries are all hidden 0.3 seconds into the hunting scene and the current one is
    /// shown on a win.
    /// </summary>
    public GameObject[] dogs, SimpleDogs, CycleDogs, deadRabbit,deadRabbitCycle,WinActionCamera,Canvas;
    /// <summary>
    /// targets[currentDog] becomes the camera follow target; distancepoints are checkpoints
    /// measured against the dog, selected by currentpoint.
    /// </summary>
    public Transform[] targets,distancepoints;
    public GameObject VR_Canvas, RabbitTarget, RaceStartPoint,ComboPopup,BoostPopup,BunnyHuntedPopup, ComboSound, BoostSound,GameStartAnnouncmentSound,RunNowWistleSound,CrowdSound1,DogsGrowling, jumpsound, particle, dog, MainCamera, speedParticle,BoosterMain,DirectionalArrow;
    public Animator[] SimpleDogAnim, CycleDogAnim;
    /// <summary>
    /// Looked up by the "RaceCabin" tag during the one-time setup in Update; the door methods below
    /// need that lookup to have run first.
    /// </summary>
    private Animator CabinAnim;
    /// <summary>
    /// CurrentSpeed is the saved base speed that every mode multiplies; cycletime and boostertime
    /// count down from 8 seconds; animSpeedCycle and animSpeedSimple hold the animators' speeds as
    /// read at setup.
    /// </summary>
    public float CurrentSpeed, RabbitDistance, cycletime, boostertime, animSpeedCycle, animSpeedSimple;
    [HideInInspector]
    public bool  stopRunFast, stopRunSlow, normalrun, hittedToWall, speedbooster, cycleDog,runslow, cycleSlow, BoosterSlow, runfast, attacking, once1, once, once2, activeCanvas, runNow;
    /// <summary>
    /// win and loss each stop the input and movement branch of Update.
    /// </summary>
    public bool HittedHurdle, HittedDog, jump,win,loss;
    public SmoothFollow smoothFollow;
    /// <summary>
    /// gap is rerolled by SetAttackGap; an attack from between 1.5 and 2 units happens only when
    /// gap equals 10.
    /// </summary>
    public int currentDog,gap,currentpoint;
    private Vector3 dogsPos;
    public Transform Winpoints;
    /// <summary>
    /// Both are truncated to whole units before they are stored.
    /// </summary>
    public float TotalDistance,distance;
    Scene activeScene;
	
	
    /// <summary>
    /// Empty; all setup happens on the first unpaused Update instead.
    /// </summary>
    void Awake()	
	{
		
	}
	
    /// <summary>
    /// Latch so that one forward tilt gives one jump; it clears only once the tilt falls back below
    /// 0.2.
    /// </summary>
    private bool JumpOnce;
    public CapsuleCollider rabbitCol;
    // Start is called before the first frame update
    void Start()
    {
        // Clears the tilt-jump latch so the first forward tilt can jump.
        JumpOnce = false;
    }
	
	/// <summary>
	/// Spawns a copy of the sound prefab and destroys it once its clip has played; the prefab needs
	/// an AudioSource with a clip assigned.
	/// </summary>
	void PlayComboSound()
    {
		
        if (PlayerPrefs.GetInt("Sound") == 1)
        {


            GameObject bombSound = Instantiate(ComboSound, transform.position,transform.rotation);
            Destroy(bombSound, bombSound.transform.GetComponent<AudioSource>().clip.length);
        }



    }
	
    /// <summary>
    /// Same pattern as PlayComboSound, for the boost sound prefab.
    /// </summary>
    void PlayBoostSound()
    {
		
            if (PlayerPrefs.GetInt("Sound") == 1)
            {


                GameObject bombSound = Instantiate(BoostSound, transform.position, transform.rotation);
                Destroy(bombSound, bombSound.transform.GetComponent<AudioSource>().clip.length);
            }

        
        
    }
	/// <summary>
	/// Scheduled from setup at 24 seconds, or at 19 seconds in GameplayRacing.
	/// </summary>
	void ActiveDirectionalArrow()
   {
        DirectionalArrow.SetActive(true);
   }
	
    /// <summary>
    /// The door methods only set animator triggers; their timing comes from the Invoke calls in
    /// Update.
    /// </summary>
    void OpenBackDoor()
    {
        CabinAnim.SetTrigger("BackDoorOpen");
    }
	
	void CloseBackDoor()
    {
        CabinAnim.SetTrigger("BackDoorClose");
    }
	
    void OpenRabbitDoor()
    {
        CabinAnim.SetTrigger("OpenRabbitDoor");
    }

    void OpenFrontDoor()
    {
        CabinAnim.SetTrigger("FrontDoorOpen");
    }

    /// <summary>
    /// Hides every entry of Canvas, not only the current dog's.
    /// </summary>
    void DeactiveCanvas()
    {
        for(int i=0;i<Canvas.Length;i++)
        {
            Canvas[i].SetActive(false);
            Debug.Log("Deactive Canvas");
        }
       
    }
	
    // Update is called once per frame
    void Update()
    {
        // The whole frame runs only at time scale exactly 1; at 0 the dog's audio is paused, and
        // any other scale does nothing here.
        if(Time.timeScale==1)
        {
            // Setup is deferred to the first unpaused frame; once1 is set only at the end, so the
            // block runs exactly once.
            if (!once1)
            {
                once = false;
                once2 = false;
                activeScene = SceneManager.GetActiveScene();

                // This index drives every per-dog array in the class, so it must be below the
                // length of each of them.
                currentDog = PlayerPrefs.GetInt("CurrentDog");

              
                for (int i = 0; i < dogs.Length; i++)
                {

                    if (i == currentDog)
                    {
                        dogs[i].SetActive(true);
                    }

                    else
                    {
                        dogs[i].SetActive(false);
                    }
                }
               
                  
                if (activeScene.name=="GameplayHunting")
                {
                    Invoke("DeactiveCanvas", 0.3f);

                }

              // In GameplayRacing the whole intro is 5 seconds shorter, so the arrow, doors,
              // whistle and run start all shift together.
              if(activeScene.name!="GameplayRacing")
                {
                    Invoke("ActiveDirectionalArrow", 24);

                }

                else
                {
                    Invoke("ActiveDirectionalArrow", 19);
                }

                

                
                currentpoint = 0;
                // Requires an object tagged "RaceCabin" carrying an Animator.
                CabinAnim = GameObject.FindGameObjectWithTag("RaceCabin").GetComponent<Animator>();

               
                CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");
                smoothFollow.target = targets[currentDog];
                cycletime = 8;
                boostertime = 8;
                runslow = false;
                runfast = false;
                HittedHurdle = false;
                HittedDog = false;
                runNow = false;
                activeCanvas = false;
                speedbooster = false;
                cycleDog = false;
                jump = false;
                win = false;
                normalrun = true;
                attacking = false;
                hittedToWall = false;
                // -1 is SleepTimeout.NeverSleep, which keeps the screen on during play.
                Screen.sleepTimeout = -1;
                // Intro chain outside racing: walk waits 13 seconds and sets idle, fightIdle
                // follows 5 seconds later, and run 5 seconds after that, so runNow turns true at
                // 23 seconds, or 18 in racing, matching the whistle delay.
                StartCoroutine(walk());
                StartCoroutine(PlayGameStartAnnouncmentSound());
                StartCoroutine(PlayRunNowWistleSound());

                // Outside racing the back door opens at 0.1 s, closes at 13 s, the rabbit door
                // opens at 17.9 s and the front door at 22.5 s.
                if (activeScene.name != "GameplayRacing")
                {
                    Invoke("OpenBackDoor", 0.1f);
                    Invoke("CloseBackDoor", 13);
                    Invoke("OpenFrontDoor", 22.5f);
                    Invoke("OpenRabbitDoor", 17.9f);
                }

                else
                {
                    Invoke("OpenBackDoor", 0.1f);
                    Invoke("CloseBackDoor", 8);
                    Invoke("OpenFrontDoor", 17.5f);
                    Invoke("OpenRabbitDoor", 12.9f);
                }

               
                // The object tagged "Particle" becomes the parent of the cloud effect spawned when
                // cycle mode ends.
                dog = GameObject.FindGameObjectWithTag("Particle");
                // The base animator speeds are stored before any mode changes them; booster and
                // cycle modes scale from these values.
                animSpeedCycle = CycleDogAnim[currentDog].speed;
                animSpeedSimple = SimpleDogAnim[currentDog].speed;
                // Both hunt flags start at 0; attack, the rabbit-distance speed match and the
                // bunny-hunted popup all test them.
                PlayerPrefs.SetInt("RabbitHuntPlayerDog", 0);
                PlayerPrefs.SetInt("RabbitHuntAIDog", 0);
                once1 = true;
            }

            // Running sound plays only while moving and not jumping, won or lost, and only once
            // Time.time has passed 23 seconds.
            if ((runfast || runslow || normalrun) && !touchcontrolScript.jump && runNow && !jump && !win &&!loss)
            {
                if (!dogs[currentDog].GetComponent<AudioSource>().isPlaying && Time.timeScale > 0 && Time.time > 23 && PlayerPrefs.GetInt("Sound") == 1)
                {
                    dogs[currentDog].GetComponent<AudioSource>().Play();
                }
                else if (Time.timeScale == 0)
                {
                    dogs[currentDog].GetComponent<AudioSource>().Pause();
                }


            }


            else if (Time.timeScale > 0)
            {
                if (PlayerPrefs.GetInt("Music") == 1)
                {
                    CrowdSound1.GetComponent<AudioSource>().volume = 0.07f;
                }
                else if (PlayerPrefs.GetInt("Music") == 0)
                {
                    CrowdSound1.GetComponent<AudioSource>().volume = 0;
                }

            }
            

            // Both sources are muted on every frame after the race ends.
            if (win  || loss)
            {
                dogs[currentDog].GetComponent<AudioSource>().volume = 0f;
                CrowdSound1.GetComponent<AudioSource>().volume = 0f;
            }



            // Winning decelerates gradually, by 0.2 speed and 0.02 animator speed per frame; from
            // a speed of 6 it takes 20 frames to reach 2.
            if (win)
            {
                if (SRGGameController.moveSpeed > 2)
                {
                    SRGGameController.moveSpeed -= 0.2f;
                    SimpleDogAnim[currentDog].speed -= 0.02f;
                }


                Debug.Log("Player Win" + SRGGameController.moveSpeed);
                // An overshoot below 2, such as 2.1 - 0.2 = 1.9, is clamped back to 2 before the
                // dog switches to walking.
                if (SRGGameController.moveSpeed<=2 && SRGGameController.moveSpeed != 0)
                {
                    SRGGameController.moveSpeed = 2;
                    SimpleDogAnim[currentDog].speed = 1;

                    SimpleDogAnim[currentDog].SetBool("run", false);
                    SimpleDogAnim[currentDog].SetBool("walk", true);
                    Debug.Log("Walk");


                    if (activeScene.name == "GameplayHunting")
                    { 
                        Invoke("EnableCanvasCollider", 2);
                    }



                }
                {
                    if (activeScene.name != "GameplayHunting")
                    {
                        WinActionCamera[currentDog].transform.LookAt(GameObject.Find("Canvas").transform);
                    }
                }
                

            }



            // Input is read only after run() has set runNow and before the race has ended.
            if (runNow && !win && !loss)
            {
                // Holding the up arrow calls JumpNow on every frame it is held.
                if (Input.GetKey(KeyCode.UpArrow))
                {

                    JumpNow();

                }

                // The gap between the 0.3 trigger and the 0.2 release stops a tilt that hovers
                // near one value from jumping repeatedly.
                if (Input.acceleration.z > 0.3f && !JumpOnce && !jump && !cycleDog)
                {
                    JumpNow();  
                    JumpOnce = true;

                }



                if (Input.acceleration.z < 0.2f && JumpOnce)
                {
                    JumpOnce = false;

                }


                // With the "tilt" controller, tilting back to -0.4 or beyond sets the slow flag of
                // whichever mode is active, and tilting forward past -0.4 clears it again.
                if (Input.acceleration.z <= -0.4f && PlayerPrefs.GetString("Controller") == "tilt")
                {
                    if (speedbooster)
                    {
                        BoosterSlow = true;
                    }

                    else if (cycleDog)
                    {
                        cycleSlow = true;
                    }

                    else
                    {
                        runslow = true;
                    }


                    normalrun = false;

                }


                else if (Input.acceleration.z > -0.4f && PlayerPrefs.GetString("Controller") == "tilt")
                {
                    if (speedbooster)
                    {
                        BoosterSlow = false;
                    }

                    else if (cycleDog)
                    {
                        cycleSlow = false;
                    }

                    else
                    {
                        runslow = false;
                    }
                    normalrun = true;
                }


                if (activeScene.name != "GameplayHunting")
                {
                    // On the first measured frame TotalDistance is simply the distance to the
                    // current checkpoint, so the segment starts at zero progress.
                    if (!once)
                    {
                        dogsPos = dogs[currentDog].transform.position;
                        distance = ((int)Vector3.Distance(distancepoints[currentpoint].position, dogsPos));
                        TotalDistance = distance;
                        once = true;
                    }

                    dogsPos = dogs[currentDog].transform.position;
                    if (Winpoints)
                    {
                        distance = ((int)Vector3.Distance(distancepoints[currentpoint].position, dogsPos));

                        if (currentpoint != 0)
                        {
                            // For later checkpoints the segment length is the span between the
                            // previous checkpoint and the current one.
                            TotalDistance = (int)Vector3.Distance(distancepoints[currentpoint - 1].position, distancepoints[currentpoint].position);
                        }


                        // Each speed band splits the bar into 5, 8, 10 or 12 segments. For
                        // example, at speed 7.5 with currentpoint 2, TotalDistance 50 and distance
                        // 20, the value is 0.25 + 30 / 400 = 0.325. Speeds below 6 or of 10 and
                        // above leave the bar unchanged.
                        if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                        {
                            distanceMeter.value = 0.2f * currentpoint + (TotalDistance - distance) / (TotalDistance * 5);
                        }

                        else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                        {
                            distanceMeter.value = 0.125f * currentpoint + (TotalDistance - distance) / (TotalDistance * 8);
                        }

                        else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                        {
                            distanceMeter.value = 0.1f * currentpoint + (TotalDistance - distance) / (TotalDistance * 10);
                        }

                        else if (CurrentSpeed >= 9 && CurrentSpeed < 10)
                        {
                            distanceMeter.value = 0.0833f * currentpoint + (TotalDistance - distance) / (TotalDistance * 12);
                        }
                    }

                    // At checkpoint 10, checkpoints 3 and 4 are hidden.
                    if (currentpoint == 10)
                    {
                        distancepoints[3].gameObject.SetActive(false);
                        distancepoints[4].gameObject.SetActive(false);
                    }
                }


                // Plain running applies only when no other mode or hit state is active; resetSpeed
                // restores the stored base speed on every such frame.
                if (normalrun && !runfast && !runslow && !HittedHurdle && !HittedDog && !hittedToWall && !speedbooster && !cycleDog)
                {
                    SimpleDogAnim[currentDog].speed = 1.25f;
                    SimpleDogAnim[currentDog].SetBool("run", true);
                    SimpleDogAnim[currentDog].SetBool("walk", false);
                    resetSpeed();
                }



                // Booster mode: BoosterSlow gives 0.7x speed, otherwise 1.33x speed and 1.5x
                // animation. With CurrentSpeed 6 this gives 4.2 or 7.98. Outside racing, within 2
                // units of an unhunted rabbit, the speed is instead set to the rabbit's spline
                // speed.
                if (speedbooster && !cycleDog)
                {
                    Debug.Log("SpeedBooster");
                    pickupStatus.gameObject.SetActive(true);


                    MainCamera.GetComponent<Animator>().SetBool("SpeedFocus", true);
                    AutoForce[currentDog].enabled = true;



                    if (BoosterSlow)
                    {
                        SRGGameController.moveSpeed = CurrentSpeed * 0.7f;
                        SimpleDogAnim[currentDog].speed = animSpeedSimple;
                    }

                    else
                    {
                        SimpleDogAnim[currentDog].speed = animSpeedSimple * 1.5f;
                        if (activeScene.name != "GameplayRacing")
                        {
                            if (RabbitDistance <= 2 && PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0 && PlayerPrefs.GetInt("RabbitHuntAIDog") == 0)
                            {
                                SRGGameController.moveSpeed = GameObject.Find("bunny").GetComponent<SWS.splineMove>().speed;
                            }

                            else
                            {
                                SRGGameController.moveSpeed = CurrentSpeed * 1.33f;
                            }
                        }

                        else
                        {
                            SRGGameController.moveSpeed = CurrentSpeed * 1.33f;
                        }

                    }

                    // At a boostertime of 8 the slider starts full; when the time runs out, the
                    // zoom-out flag is set and cleared by SpeedZoomOutFalse one second later, and
                    // boostertime is reset to 8 for the next pickup.
                    boostertime -= Time.deltaTime;
                    pickupStatus.value = boostertime * 0.125f;
                    if (boostertime <= 0)
                    {

                        MainCamera.GetComponent<Animator>().SetBool("SpeedFocus", false);
                        MainCamera.GetComponent<Animator>().SetBool("SpeedZoomOut", true);
                        Invoke("SpeedZoomOutFalse", 1);


                        AutoForce[currentDog].enabled = false;
                        pickupStatus.gameObject.SetActive(false);
                        speedbooster = false;
                        boostertime = 8;
                    }

                    // With AutoAttack on, the rabbit distance is refreshed before attackRabbit
                    // reads it.
                    if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
                    {
                        if (PlayerPrefs.GetInt("AutoAttack") == 1)
                        {
                            RabbitDistance = Vector3.Distance(dogs[currentDog].transform.position, RabbitTarget.transform.position);
                            attackRabbit();
                        }
                    }




                }

                // Cycle mode: cycleSlow halves both speed and animation, otherwise speed is 1.5x
                // CurrentSpeed, with the same rabbit speed match as the booster outside racing.
                if (cycleDog)
                {
                    AutoForceCycle[currentDog].enabled = true;
                    if (cycleSlow)
                    {
                        SRGGameController.moveSpeed = CurrentSpeed / 2;
                        CycleDogAnim[currentDog].speed = animSpeedCycle / 2;
                    }

                    else
                    {
                        CycleDogAnim[currentDog].speed = animSpeedCycle;

                        if (activeScene.name != "GameplayRacing")
                        {
                            if (RabbitDistance <= 2 && PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0 && PlayerPrefs.GetInt("RabbitHuntAIDog") == 0)
                            {
                                SRGGameController.moveSpeed = GameObject.Find("bunny").GetComponent<SWS.splineMove>().speed;
                            }

                            else
                            {
                                SRGGameController.moveSpeed = CurrentSpeed * 1.5f;
                            }
                        }
                        else
                        {
                            SRGGameController.moveSpeed = CurrentSpeed * 1.5f;
                        }
                    }

                    cycletime -= Time.deltaTime;
                    pickupStatus.value = cycletime * 0.125f;
                    // When cycle time runs out, a cloud effect lasting 2 seconds covers the swap
                    // from the cycle model back to the simple dog model.
                    if (cycletime <= 0)
                    {
                        MainCamera.GetComponent<Animator>().SetBool("CycleFocus", false);
                        MainCamera.GetComponent<Animator>().SetBool("CycleZoomOut", true);
                        Invoke("CycleZoomOutFalse", 1);

                        GameObject cloudParticle = Instantiate(particle, dog.transform.position, Quaternion.identity);
                        cloudParticle.transform.SetParent(dog.transform);
                        Destroy(cloudParticle, 2);
                        SimpleDogs[currentDog].SetActive(true);
                        CycleDogs[currentDog].SetActive(false);
                        AutoForceCycle[currentDog].enabled = false;
						pickupStatus.gameObject.SetActive(false);
                        cycleDog = false;

                    }

                    if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
                    {
                        if (PlayerPrefs.GetInt("AutoAttack") == 1)
                        {

                            RabbitDistance = Vector3.Distance(dogs[currentDog].transform.position, RabbitTarget.transform.position);
                            attackRabbit();

                        }
                    }

                }





                // Fast running adds a random 0.1 to 0.5 per frame while below 1.1x CurrentSpeed;
                // with CurrentSpeed 6 it stops adding at 6.6 or above, and can reach up to 7.1.
                if (runfast)
                {

                    normalrun = false;
                    if (SRGGameController.moveSpeed < CurrentSpeed * 1.1f)
                    {
                        SRGGameController.moveSpeed += Random.Range(0.1f, 0.5f);
                        SimpleDogAnim[currentDog].speed = 1.35f;
                    }

                }

                // Slow running fixes the speed at 3 rather than scaling it.
                if (runslow)
                {
                    normalrun = false;
                    SimpleDogAnim[currentDog].SetBool("run", false);
                    SimpleDogAnim[currentDog].SetBool("walk", true);
                    SRGGameController.moveSpeed = 3;
                }
                // Normal running is restored on any frame with neither the fast nor the slow flag
                // set.
                if (!runfast && !runslow)
                {
                    normalrun = true;
                }

                {
                    if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
                    {
                        if (PlayerPrefs.GetInt("AutoAttack") == 1)
                        {
                            RabbitDistance = Vector3.Distance(dogs[currentDog].transform.position, RabbitTarget.transform.position);
                            attackRabbit();
                        }
                    }

                }



                // The distance is kept current in hunting scenes even without AutoAttack, because
                // the booster and cycle speed matches read it.
                if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
                {
                    RabbitDistance = Vector3.Distance(dogs[currentDog].transform.position, RabbitTarget.transform.position);
                }



            }

            else if (!activeCanvas)
            {
                dogs[currentDog].transform.position = Vector3.Slerp(dogs[currentDog].transform.position, RaceStartPoint.transform.position, 0.2f * Time.deltaTime);
            }

            // Either dog hunting the rabbit shows the popup once; once2 stops a second Destroy or
            // SetActive call on the destroyed popup.
            if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1 || PlayerPrefs.GetInt("RabbitHuntAIDog") == 1)
            {
                if (!once2)
                {
                    BunnyHuntedPopup.SetActive(true);
                    Destroy(BunnyHuntedPopup, 2);
                    once2 = true;
                }
            }
        }
        else if (Time.timeScale == 0)
        {
            dogs[currentDog].GetComponent<AudioSource>().Pause();
        }

    }
    /// <summary>
    /// Invoked one second after cycle mode ends, so the zoom-out flag is cleared.
    /// </summary>
    void CycleZoomOutFalse()
    {
        MainCamera.GetComponent<Animator>().SetBool("CycleZoomOut", false);
    }

    /// <summary>
    /// Invoked one second after booster mode ends, for the same reason.
    /// </summary>
    void SpeedZoomOutFalse()
    {
        MainCamera.GetComponent<Animator>().SetBool("SpeedZoomOut", false);
    }


    /// <summary>
    /// Each call starts a new SetAttackGap coroutine. Within 1.5 units the dog matches the rabbit's
    /// speed, widens the rabbit collider to 0.25 and attacks; between 1.5 and 2 units it attacks
    /// only when gap is 10.
    /// </summary>
    void attackRabbit()
    {
        StartCoroutine(SetAttackGap());
        if (RabbitDistance <= 1.5f)
        {
            SRGGameController.moveSpeed = GameObject.Find("bunny").GetComponent<SWS.splineMove>().speed;
            if (rabbitCol != null)
            {
                rabbitCol.radius = 0.25f;
            }

            attack();

           
        }

        else if(RabbitDistance > 1.5f && RabbitDistance <= 2 && gap==10)
        {
            attack();
            SRGGameController.moveSpeed = GameObject.Find("bunny").GetComponent<SWS.splineMove>().speed;
        }

      
    }

    /// <summary>
    /// The integer Random.Range excludes its upper bound, so gap lands in 1 to 49 and equals 10
    /// about once in 49 rolls.
    /// </summary>
    IEnumerator SetAttackGap()
    {
        yield return new WaitForSeconds(5);
        gap = Random.Range(1, 50);
    }

    /// <summary>
    /// While no hunt is recorded, this enables the attack collider and animation and schedules
    /// attackToRun; once either dog has hunted the rabbit, it only clears the attack animation
    /// flags.
    /// </summary>
    public void attack()
    {
        Debug.Log("Attack Now");
        if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0 && PlayerPrefs.GetInt("RabbitHuntAIDog") == 0)
        {
            if (cycleDog)
            {
                attackColliderCycleDog[currentDog].enabled = true;
                CycleDogAnim[currentDog].SetBool("attack", true);

                Invoke("attackToRun", 0.45f);
            }

            else
            {
                attackColliderSimpleDog[currentDog].enabled = true;
                SimpleDogAnim[currentDog].SetBool("attackjump", true);

                Invoke("attackToRun", 0.2f);
            }


        }

        else if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1 || PlayerPrefs.GetInt("RabbitHuntAIDog") == 1)
        {
            if (cycleDog)
            {
                CycleDogAnim[currentDog].SetBool("attack", false);
            }

            else
            {
                SimpleDogAnim[currentDog].SetBool("attackjump", false);
            }

        }

        
    }

    /// <summary>
    /// Ends the attack: disables the collider, clears the attack flags and shrinks the rabbit
    /// collider back to 0.15. The cycle dog also plays NotPerfectAttack, which is cleared one
    /// second later.
    /// </summary>
    public void attackToRun()
    {
        if (cycleDog)
        {
            attackColliderCycleDog[currentDog].enabled = false;
            CycleDogAnim[currentDog].SetBool("NotPerfectAttack", true);
            Invoke("NotPerfectAttackFalse", 1f);
            CycleDogAnim[currentDog].SetBool("attack", false);
        }

        else
        {
            attackColliderSimpleDog[currentDog].enabled = false;
            SimpleDogAnim[currentDog].SetBool("attackjump", false);
        }
        if(rabbitCol!=null)
        {
            rabbitCol.radius = 0.15f;
        }
        

    }

    void NotPerfectAttackFalse()
    {
        CycleDogAnim[currentDog].SetBool("NotPerfectAttack", false);
    }
    /// <summary>
    /// Plays one second into the scene, gated by the Music setting rather than Sound.
    /// </summary>
    IEnumerator PlayGameStartAnnouncmentSound()
    {
        yield return new WaitForSeconds(1);
        if (PlayerPrefs.GetInt("Music") == 1)
        {
           


            GameObject cSound = Instantiate(GameStartAnnouncmentSound, transform.position, transform.rotation);
            Destroy(cSound, cSound.transform.GetComponent<AudioSource>().clip.length);

        }

    }

    /// <summary>
    /// The delay matches the run() time from the intro chain, so the whistle sounds as running
    /// starts.
    /// </summary>
    IEnumerator PlayRunNowWistleSound()
    {
        if (activeScene.name != "GameplayRacing")
        {
            yield return new WaitForSeconds(23);
        }

        else
        {
            yield return new WaitForSeconds(18);
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {


            GameObject cSound = Instantiate(RunNowWistleSound, transform.position, transform.rotation);
            Destroy(cSound, cSound.transform.GetComponent<AudioSource>().clip.length);

        }
    }

    /// <summary>
    /// Starts the intro chain: activeCanvas stops the drift toward the start point, and fightIdle
    /// follows 5 seconds later.
    /// </summary>
    IEnumerator walk()
    {
        if (activeScene.name != "GameplayRacing")
        {
            yield return new WaitForSeconds(13);
            activeCanvas = true;
            SimpleDogAnim[currentDog].SetBool("idle", true);
            Invoke("fightIdle", 5);
        }

        else
        {
            yield return new WaitForSeconds(8);
            activeCanvas = true;
            SimpleDogAnim[currentDog].SetBool("idle", true);
            Invoke("fightIdle", 5);
        }
    }


    /// <summary>
    /// The growl plays only with sound on and the game unpaused; run follows 5 seconds later.
    /// </summary>
    public void fightIdle()
    {
        if (PlayerPrefs.GetInt("Sound") == 1 && Time.timeScale > 0)
        {
            DogsGrowling.GetComponent<AudioSource>().Play();
        }
        SimpleDogAnim[currentDog].SetBool("idle", false);
        SimpleDogAnim[currentDog].SetBool("fightidle", true);
        Invoke("run", 5);

    }

    /// <summary>
    /// Setting runNow unlocks the input and movement branch of Update.
    /// </summary>
    public void run()
    {
        DogsGrowling.GetComponent<AudioSource>().Stop();
        SimpleDogAnim[currentDog].SetBool("fightidle", false);
        runNow = true;
        VR_Canvas.SetActive(true);

    }
    /// <summary>
    /// tempSpeed is the value every hit and mode returns to once it ends.
    /// </summary>
    public void resetSpeed()
    {
        SRGGameController.moveSpeed = SRGGameController.tempSpeed;
    }

    /// <summary>
    /// Halves the speed, so 8 becomes 4; the normal-run branch skips its resetSpeed while
    /// HittedHurdle is true, so the lower speed holds until walkToRun restores it 1.5 seconds
    /// later.
    /// </summary>
    public void DogHittedToHurdle()
    {
		
		
        HittedHurdle = true;
        if (runslow)
        {
            runslow = false;
        }

        SRGGameController.moveSpeed *= 0.5f;
        SimpleDogAnim[currentDog].SetBool("walk", true);
        SimpleDogAnim[currentDog].SetBool("run", false);
		
		
        Invoke("walkToRun", 1.5f);
    }

    /// <summary>
    /// Holds the speed at 3 until DogNotHittedToWall is called; hittedToWall likewise blocks the
    /// normal-run reset.
    /// </summary>
    public void DogHittedToWall()
    {
        hittedToWall = true;
        SimpleDogAnim[currentDog].SetBool("run", false);

        SimpleDogAnim[currentDog].SetBool("walk", true);

        SRGGameController.moveSpeed = 3;

    }

    public void DogNotHittedToWall()
    {
        hittedToWall = false;
        SimpleDogAnim[currentDog].SetBool("run", true);
        SimpleDogAnim[currentDog].SetBool("walk", false);

        resetSpeed();

      
    }
	
    /// <summary>
    /// Invoked 1.5 seconds after a hurdle hit; it clears the hurdle state and returns to base
    /// speed.
    /// </summary>
    public void walkToRun()
    {
        HittedHurdle = false;
        SimpleDogAnim[currentDog].SetBool("run", true);
        SimpleDogAnim[currentDog].SetBool("walk", false);
        resetSpeed();
    }

    /// <summary>
    /// Shows both the simple and cycle dead-rabbit objects for the current dog.
    /// </summary>
    public void deadbody()
    {
        deadRabbitCycle[currentDog].SetActive(true);
        deadRabbit[currentDog].SetActive(true);

    }


    /// <summary>
    /// The boost popup is skipped while the combo popup is showing. Each pickup adds 20 to both
    /// static scores and restarts the 8-second booster, and the camera effect is destroyed after
    /// that same 8 seconds.
    /// </summary>
    public void SpeedBoosterMethod()
    {
		
        PlayBoostSound();
        if(!ComboPopup.activeInHierarchy)
        {
            BoostPopup.SetActive(true);
            Invoke("HideBoostPopup", 2);
        }

      
      pickupStatus.gameObject.SetActive(true);
      RacingGameplayController.score+=20;
      HuntingGameplayController.score+=20;

        speedbooster = true;

        boostertime = 8;
        

       AutoForce[currentDog].enabled = true;

        GameObject speedParticleEffect = Instantiate(speedParticle, MainCamera.transform.position, MainCamera.transform.rotation);
        speedParticleEffect.transform.SetParent(MainCamera.transform);
        Destroy(speedParticleEffect, boostertime);
    }

    void HideComboPopup()
    {
        ComboPopup.SetActive(false);
    }

    void HideBoostPopup()
    {
        BoostPopup.SetActive(false);
    }

    /// <summary>
    /// A cycle pickup during a booster sets boostertime to 0. The booster branch is skipped while
    /// cycleDog is true, so the booster finishes on the first frame after cycle mode ends.
    /// </summary>
    void CycleSpeedBoosterMethod()
    {
		
        PlayComboSound();

        if (!BoostPopup.activeInHierarchy)
        {
            ComboPopup.SetActive(true);
            Invoke("HideComboPopup", 2);
        }

        if(speedbooster)
        {
            boostertime = 0;
            MainCamera.GetComponent<Animator>().SetBool("SpeedFocus", false);
        }

        Debug.Log("SpeedBooster");
        cycleDog = true;

        cycletime = 8;
        MainCamera.GetComponent<Animator>().SetBool("CycleFocus", true);
        pickupStatus.gameObject.SetActive(true);
        SimpleDogs[currentDog].SetActive(false);
        CycleDogs[currentDog].SetActive(true);

        StartCoroutine(IncreaseScore());

        GameObject speedParticleEffect = Instantiate(speedParticle, MainCamera.transform.position, MainCamera.transform.rotation);
        speedParticleEffect.transform.SetParent(MainCamera.transform);
        Destroy(speedParticleEffect, cycletime);
    }

    /// <summary>
    /// Adds 30 points to each score, one per step; WaitForSeconds lasts at least a frame, so the
    /// steps span about 30 frames.
    /// </summary>
    IEnumerator IncreaseScore()
    {
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.0075f);
            RacingGameplayController.score += 1;
            HuntingGameplayController.score += 1;
        }
    }

    /// <summary>
    /// Indexes by the saved CurrentDog, which equals currentDog after setup; jump blocks the
    /// running sound and the tilt jump until endhighJump runs 0.5 seconds later.
    /// </summary>
    public void JumpNow()
    {

        jump = true;
        SimpleDogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("jumphigh", true);

        if (PlayerPrefs.GetInt("Sound") == 1)
        {


            GameObject bombSound = Instantiate(jumpsound, transform.position, transform.rotation);
            Destroy(bombSound, bombSound.transform.GetComponent<AudioSource>().clip.length);

        }

        Invoke("endhighJump", 0.5f);

    }

    void endhighJump()
    {
        SimpleDogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("jumphigh", false);

        jump = false;
    }

    /// <summary>
    /// Zeroes the mode timers, swaps the main camera for the current dog's win camera and sets win,
    /// which starts the deceleration in Update.
    /// </summary>
    public void PlayerDogWin()
    {
		
        if(speedbooster || cycleDog)
        {
            boostertime = 0;
            cycletime = 0;

        }

        win = true;
        normalrun = false;
        WinActionCamera[currentDog].SetActive(true);
        MainCamera.SetActive(false);
        SimpleDogAnim[currentDog].SetBool("run", false);



        if (activeScene.name == "GameplayHunting")
        {
            Canvas[currentDog].SetActive(true);
        }
    }



    /// <summary>
    /// Disables the SRGGameController component and hides the dog; loss stops input and mutes audio
    /// in Update.
    /// </summary>
    public void PlayerDogLoss()
    {
        Debug.Log("Player dog loss");
        loss = true;
        srgcontroller.enabled = false;
        dogs[currentDog].SetActive(false);
        SimpleDogAnim[currentDog].SetBool("run", false);
    }



    /// <summary>
    /// Invoked 2 seconds into a hunting win; the first child of Canvas[currentDog] must carry a
    /// BoxCollider.
    /// </summary>
    void EnableCanvasCollider()
    {
        Canvas[currentDog].transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
    }

}
