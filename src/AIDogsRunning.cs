/*
 * Drives one computer-controlled dog through a race or hunt. Update does its work only while
 * Time.timeScale is exactly 1. On the first such frame it resets its flags, picks a speed near the
 * saved CurrentDogSpeed and starts the walk coroutine. The walk, fightIdle and run chain moves the
 * animator from idle to fight idle and then sets AIDogrunNow, which turns on running, rabbit
 * chasing and, outside GameplayHunting, the distanceMeter progress. Boosters, jumps and hurdles
 * change agent.speed for a while and later put back tempSpeed, and AIDogWin or AIDogLoss make
 * Update slow the dog to a walk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AIDogsRunning : MonoBehaviour
{
    /// <summary>
    /// Inspector references. RabbitTarget is the point that attackRabbit slides toward rabbit when
    /// it is near and back toward temp when it is not.
    /// </summary>
    public GameObject deadRabbit, CycledeadRabbit, RabbitTarget, rabbit, temp, RaceStartPoint, jumpSound, SimpleAIDog, CycleAIDog, dog, particle, WinActionCamera, MainCamera, Canvas;

    public Animator SimpleAIDogAnim, CycleDogAnim;

    /// <summary>
    /// tempSpeed is this dog's base speed, which every slowdown and boost ends by restoring. gap is
    /// rerolled by SetAttackGap, and only the value 10 widens the attack range.
    /// </summary>
    public float tempSpeed, RabbitDistance, gap, gap1;

    /// <summary>
    /// Seconds left on the cycle and booster; set to 8 when they start and counted down in Update.
    /// </summary>
    public float cycletime, boostertime;

    /// <summary>
    /// once1 guards the first-frame setup, once stops the jump sound repeating until resetSpeed
    /// clears it, and once2 lets the first distance reading seed TotalDistance.
    /// </summary>
    bool RabbitDead, speedbooster, cycleDog, withInAttackRange, hittedToHurdle, jump, once, AIDogrunNow, once1, once2, activeCanvas;

    /// <summary>
    /// Either flag stops the normal running, booster and cycle blocks in Update and starts the
    /// slowdown instead.
    /// </summary>
    public bool win, loss;

    Scene activeScene;

    public NavMeshAgent agent;

    /// <summary>
    /// DogNspeed is filled only on the object named AIN. cycleSpeed is 1.5 times it and
    /// boosterSpeed 1.25 times it. CurrentSpeed keeps the saved speed without the random offset, so
    /// the meter formula depends only on that saved value.
    /// </summary>
    public float Dog1speed, Dog2speed, Dog3speed, Dog4speed, cycleSpeed, boosterSpeed, CurrentSpeed;
    /// <summary>
    /// Both are truncated to whole units: distance to the current checkpoint, and the length of the
    /// current segment.
    /// </summary>
    public float distance, TotalDistance;

    public Slider distanceMeter;

    /// <summary>
    /// Winpoints is static and is only tested for being set before the meter updates.
    /// </summary>
    public Transform[] distancepoints;
    public static Transform Winpoints;
    /// <summary>
    /// Per-dog checkpoint indices, zeroed on the first frame; currentdistancepoint copies the one
    /// that matches this object's tag.
    /// </summary>
    public int currentpointDog1, currentpointDog2, currentpointDog3, currentpointDog4, currentdistancepoint;
    Vector3 dogsPos;

    /// <summary>
    /// Turns off the attack collider that matches this dog's tag, so it is only active in the
    /// one-second window that attack opens.
    /// </summary>
    private void Start()
    {
        if (this.gameObject.tag == "dog1")
        {
            GameObject.FindGameObjectWithTag("AIDog1Attack").GetComponent<CapsuleCollider>().enabled = false;
        }
        else if (this.gameObject.tag == "dog2")
        {
            GameObject.FindGameObjectWithTag("AIDog2Attack").GetComponent<CapsuleCollider>().enabled = false;
        }
        else if (this.gameObject.tag == "dog3")
        {
            GameObject.FindGameObjectWithTag("AIDog3Attack").GetComponent<CapsuleCollider>().enabled = false;
        }
        else if (this.gameObject.tag == "dog4")
        {
            GameObject.FindGameObjectWithTag("AIDog4Attack").GetComponent<CapsuleCollider>().enabled = false;
        }
    }
    private void DeactiveCanvas()
    {
        Canvas.SetActive(false);
    }

    void Update()
    {
        // At any time scale other than 0 or 1, nothing in this method runs.
        if (Time.timeScale == 1)
        {
            // Setup happens here rather than in Start, so it runs on the first frame at normal
            // time scale. The walk delays also count from that frame.
            if (once1 == false)
            {
                once1 = false;
                once = false;
                once2 = false;
                speedbooster = false;
                cycleDog = false;
                hittedToHurdle = false;
                jump = false;
                activeScene = SceneManager.GetActiveScene();
                currentpointDog1 = 0;
                currentpointDog2 = 0;
                currentpointDog3 = 0;
                currentpointDog4 = 0;
                agent = GetComponent<NavMeshAgent>();
                withInAttackRange = false;
                win = false;
                loss = false;
                AIDogrunNow = false;
                activeCanvas = false;

                StartCoroutine(walk());


                if (this.gameObject.name == "AI1")
                {
                    // Example: a saved speed of 7 gives a random value between 6.9 and 7.1. If the
                    // result is 7.0, cycleSpeed is 10.5 and boosterSpeed is 8.75.
                    Dog1speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed")-0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed")+0.1f);
                    agent.speed = tempSpeed = Dog1speed;
                    cycleSpeed = Dog1speed * 1.5f;
                    boosterSpeed = Dog1speed * 1.25f;
                    dog = GameObject.FindGameObjectWithTag("AIDog1Particle");
                }
                else if (this.gameObject.name == "AI2")
                {
                    Dog2speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed") - 0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed") + 0.1f);
                    agent.speed = tempSpeed = Dog2speed;
                    cycleSpeed = Dog2speed * 1.5f;
                    boosterSpeed = Dog2speed * 1.25f;
                    dog = GameObject.FindGameObjectWithTag("AIDog2Particle");
                }
                else if (this.gameObject.name == "AI3")
                {
                    Dog3speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed") - 0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed") + 0.1f);
                    agent.speed = tempSpeed = Dog3speed;
                    cycleSpeed = Dog3speed * 1.5f;
                    boosterSpeed = Dog3speed * 1.25f;
                    dog = GameObject.FindGameObjectWithTag("AIDog3Particle");
                }
                else if (this.gameObject.name == "AI4")
                {
                    Dog4speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed") - 0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed") + 0.1f);
                    agent.speed = tempSpeed = Dog4speed;
                    cycleSpeed = Dog4speed * 1.5f;
                    boosterSpeed = Dog4speed * 1.25f;
                    dog = GameObject.FindGameObjectWithTag("AIDog4Particle");
                }
                CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");

                if (activeScene.name == "GameplayHunting")
                {
                    // The hunting canvas is hidden 0.2 s after setup, and AIDogWin shows it again.
                    Invoke("DeactiveCanvas", 0.2f);
                }

                once1 = true;
            }

            // Loss takes 0.4 off per frame. From 7 the speed reaches 2.2 after 12 frames and 1.8
            // on the 13th, and that same frame switches the animator to walk. The animator speed
            // also drops by 0.02 each frame until then.
            if (loss == true)
            {
                if (agent.speed > 2)
                {
                    agent.speed -= 0.4f;
                    SimpleAIDogAnim.speed -= 0.02f;
                }

                if (agent.speed <= 2 && agent.speed != 0)
                {
                    SimpleAIDogAnim.speed = 1;
                    SimpleAIDogAnim.SetBool("run", false);
                    SimpleAIDogAnim.SetBool("walk", true);
                }
            }

            // Win decelerates more gently, by 0.2 per frame. In GameplayHunting, every frame at
            // walking pace schedules EnableCanvasCollider for two seconds later.
            if (win == true)
            {
                if (agent.speed > 2)
                {
                    agent.speed -= 0.2f;
                    SimpleAIDogAnim.speed -= 0.02f;
                }

                if (agent.speed <= 2 && agent.speed != 0)
                {
                    SimpleAIDogAnim.speed = 1;
                    SimpleAIDogAnim.SetBool("run", false);
                    SimpleAIDogAnim.SetBool("walk", true);

                    if (activeScene.name == "GameplayHunting")
                    {
                        Invoke("EnableCanvasCollider", 2f);
                    }
                } 
                if (activeScene.name != "GameplayHunting")
                {
                    // Outside the hunting scene the win camera is turned toward the object named
                    // Canvas every frame.
                    WinActionCamera.transform.LookAt(GameObject.Find("Canvas").transform);
                }
            }

            if (AIDogrunNow == true && jump == false && win == false && loss == false)
            {
                // The running sound is started only when the Sound preference is 1, and it stays
                // silent during a jump.
                if (GetComponent<AudioSource>().isPlaying == false && Time.timeScale > 0 && PlayerPrefs.GetInt("Sound") == 1)
                {
                    GetComponent<AudioSource>().Play();

                }
                else if (Time.timeScale == 0)
                {
                    GetComponent<AudioSource>().Pause();
                }

            }
            else if (jump == true && once == false)
            {
                // once makes the jump sound spawn a single time per jump. The spawned object is
                // destroyed when its clip ends.
                once = true;
                if(PlayerPrefs.GetInt("Sound") == 1)
                {
                    GameObject jumpTemp = Instantiate(jumpSound, this.transform.position, this.transform.rotation);
                    Destroy(jumpTemp, jumpTemp.GetComponent<AudioSource>().clip.length);
                }
            }

            if (AIDogrunNow == true && win == false && loss == false)
            {
                SimpleAIDogAnim.SetBool("run", true);
                RabbitDistance = Vector3.Distance(transform.position, RabbitTarget.transform.position);
                // Only the two hunting scenes chase the rabbit.
                if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
                {
                    attackRabbit();
                }
                if (activeScene.name != "GameplayHunting")
                {
                    if (this.gameObject.tag == "dog1")
                    {
                        currentdistancepoint = currentpointDog1;
                    }
                    else if (this.gameObject.tag == "dog2")
                    {
                        currentdistancepoint = currentpointDog2;
                    }
                    else if (this.gameObject.tag == "dog3")
                    {
                        currentdistancepoint = currentpointDog3;
                    }
                    else if (this.gameObject.tag == "dog4")
                    {
                        currentdistancepoint = currentpointDog4;
                    }
                    // The first reading uses the distance from where the dog starts running to
                    // checkpoint 0 as the length of segment 0.
                    if (once2 == false)
                    {
                        dogsPos = this.gameObject.transform.position;
                        distance = (int)Vector3.Distance(distancepoints[currentdistancepoint].position, dogsPos);
                        TotalDistance = distance;
                        once2 = true;
                    }
                    dogsPos = this.gameObject.transform.position;
                    if (Winpoints)
                    {
                        distance = (int)Vector3.Distance(distancepoints[currentdistancepoint].position, dogsPos);
                        // For later segments, the length is the gap between the previous
                        // checkpoint and the current one.
                        if (currentdistancepoint != 0)
                        {
                            TotalDistance = (int)Vector3.Distance(distancepoints[currentdistancepoint - 1].position, distancepoints[currentdistancepoint].position);
                        }
                        // Each speed band assumes a number of equal segments: 5, 8, 10 or 12. The
                        // meter is the completed segments over N plus the covered fraction of the
                        // current segment over N. Example at speed 7.5: checkpoint 2 with a
                        // 40-unit segment and 10 units left gives 0.25 + 30/320 = 0.34375. Speeds
                        // outside 6 to 10 leave the meter unchanged.
                        if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                        {
                            distanceMeter.value = (0.2f * currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance * 5));
                        }
                        else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                        {
                            distanceMeter.value = (0.125f * currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance * 8));

                        }
                        else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                        {
                            distanceMeter.value = (0.1f * currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance * 10));

                        }
                        else if (CurrentSpeed >= 9 && CurrentSpeed < 10)
                        {
                            distanceMeter.value = (0.0833f * currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance * 12));

                        }
                    }
                }
            }
            else
            {
                // Until walk sets activeCanvas, the waiting dog is eased toward RaceStartPoint
                // each frame.
                if (activeCanvas == false)
                {
                    transform.position = Vector3.Slerp(transform.position, RaceStartPoint.transform.position, 0.2f * Time.deltaTime);
                }
            }

            // While boosted, AIDogrunNow is false, so this block replaces normal running. It
            // reapplies boosterSpeed each frame and hands control back when the 8 s run out.
            if (speedbooster == true && win == false && loss == false)
            {
                agent.speed = boosterSpeed;
                SimpleAIDogAnim.SetBool("run", true);
                SimpleAIDogAnim.speed = 1.5f;
                RabbitDistance = Vector3.Distance(transform.position, RabbitTarget.transform.position);
                if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
                {
                    attackRabbit();
                }

                boostertime = boostertime - Time.deltaTime;
                if (boostertime <= 0)
                {
                    speedbooster = false;
                    AIDogrunNow = true;
                    agent.speed = tempSpeed;
                    SimpleAIDogAnim.speed = 1;
                }
            }

            // The cycle works like the booster but at cycleSpeed. When its timer ends, it spawns a
            // two-second particle under the tagged anchor found at setup and swaps the cycle model
            // back for the simple dog.
            if (cycleDog == true && win == false && loss == false)
            {
                agent.speed = cycleSpeed;
                RabbitDistance = Vector3.Distance(transform.position, RabbitTarget.transform.position);
                if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
                {
                    attackRabbit();
                }

                cycletime = cycletime - Time.deltaTime;
                if (cycletime <= 0)
                {
                    GameObject particleTemp = Instantiate(particle, dog.transform.position, Quaternion.identity);
                    particleTemp.transform.SetParent(dog.transform);
                    Destroy(particleTemp, 2f);
                    SimpleAIDog.SetActive(true);
                    CycleAIDog.SetActive(false);
                    cycleDog = false;
                    AIDogrunNow = true;
                    agent.speed = tempSpeed;
                }
            }
        }
        else if (Time.timeScale == 0)
        {
            // While paused, the running sound is held rather than stopped.
            GetComponent<AudioSource>().Pause();
        }
    }

    /// <summary>
    /// After 13 s, or 8 s in GameplayRacing, the dog stops being pulled to the start and idles.
    /// fightIdle follows 5 s later and run 5 s after that, so running begins 23 s or 18 s after
    /// setup.
    /// </summary>
    IEnumerator walk()
    {
        if(activeScene.name != "GameplayRacing")
        {
            yield return new WaitForSeconds(13f);
            activeCanvas = true;
            SimpleAIDogAnim.SetBool("idle", true);
            Invoke("fightIdle", 5f);
        }
        else
        {
            yield return new WaitForSeconds(8f);
            activeCanvas = true;
            SimpleAIDogAnim.SetBool("idle", true);
            Invoke("fightIdle", 5f);
        }
    }
    public void fightIdle()
    {
        SimpleAIDogAnim.SetBool("idle", false);
        SimpleAIDogAnim.SetBool("fightidle", true);
        Invoke("run", 5f);
    }
    public void run()
    {
        SimpleAIDogAnim.SetBool("fightidle", false);
        AIDogrunNow = true;
    }
    /// <summary>
    /// Opens a one-second hit window on the attack collider that matches this dog's tag. It then
    /// plays or clears the attack animation depending on the two RabbitHunt preferences.
    /// </summary>
    public void attack()
    {

        if (this.gameObject.tag == "dog1")
        {
            GameObject.FindGameObjectWithTag("AIDog1Attack").GetComponent<CapsuleCollider>().enabled = true;
        }
        else if (this.gameObject.tag == "dog2")
        {
            GameObject.FindGameObjectWithTag("AIDog2Attack").GetComponent<CapsuleCollider>().enabled = true;
        }
        else if (this.gameObject.tag == "dog3")
        {
            GameObject.FindGameObjectWithTag("AIDog3Attack").GetComponent<CapsuleCollider>().enabled = true;
        }
        else if (this.gameObject.tag == "dog4")
        {
            GameObject.FindGameObjectWithTag("AIDog4Attack").GetComponent<CapsuleCollider>().enabled = true;
        }

        Invoke("DisableAttackCol", 1f);

        // While both preferences are 0, the attack animation plays and attackToRun clears it:
        // after 0.45 s on the cycle, or 0.2 s on foot. Once either preference is 1, the attack
        // flags are only cleared.
        if (PlayerPrefs.GetInt("RabbitHuntAIDog") == 0 && PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0)
        {
            if (cycleDog == true)
            {
                CycleDogAnim.SetBool("attack", true);
                Invoke("attackToRun", 0.45f);
            }
            else
            {
                SimpleAIDogAnim.SetBool("attackjump", true);
                Invoke("attackToRun", 0.2f);
            }
        }
        else if (PlayerPrefs.GetInt("RabbitHuntAIDog") == 1 || PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1)
        {
            if (cycleDog == true)
            {
                CycleDogAnim.SetBool("attack", false);
            }
            else
            {
                SimpleAIDogAnim.SetBool("attackjump", false);
            }
        }
    }
    void DisableAttackCol()
    {
        if (this.gameObject.tag == "dog1") GameObject.FindGameObjectWithTag("AIDog1Attack").GetComponent<CapsuleCollider>().enabled = false;
        if (this.gameObject.tag == "dog2") GameObject.FindGameObjectWithTag("AIDog2Attack").GetComponent<CapsuleCollider>().enabled = false;
        if (this.gameObject.tag == "dog3") GameObject.FindGameObjectWithTag("AIDog3Attack").GetComponent<CapsuleCollider>().enabled = false;
        if (this.gameObject.tag == "dog4") GameObject.FindGameObjectWithTag("AIDog4Attack").GetComponent<CapsuleCollider>().enabled = false;
    }
    public void deadbody()
    {
        deadRabbit.SetActive(true);
        CycledeadRabbit.SetActive(true);
    }
    /// <summary>
    /// Zeroes any running boost timers. It also sets win, which makes Update slow the dog, and
    /// swaps the main camera for the win camera.
    /// </summary>
    public void AIDogWin()
    {
        if (speedbooster == true || cycleDog == true)
        {
            boostertime = 0;
            cycletime = 0;
        }
        win = true;
        WinActionCamera.SetActive(true);
        MainCamera.SetActive(false);

        if (activeScene.name == "GameplayHunting")
        {
            Canvas.SetActive(true);
        }
        
    }
    void EnableCanvasCollider()
    {
        // This makes the first child of Canvas able to register collisions, two seconds after the
        // winner slows to a walk.
        Canvas.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
    }
    public void AIDogLoss()
    {
        loss = true;
    }
    void SwitchCamera()
    {
    }
    /// <summary>
    /// RabbitDistance is measured to RabbitTarget, not to the rabbit. Within 7 units, the target
    /// moves toward the rabbit at 1 unit per second and the dog turns slowly to the rabbit's
    /// rotation.
    /// </summary>
    void attackRabbit()
    {
        if (RabbitDistance <= 7 && rabbit)
        {
            withInAttackRange = true;
            RabbitTarget.transform.position = Vector3.MoveTowards(RabbitTarget.transform.position, rabbit.transform.position, 1 * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, rabbit.transform.rotation, 0.01f * Time.deltaTime);
            // A new SetAttackGap coroutine starts on every in-range frame, and each one rerolls
            // gap 5 s later.
            StartCoroutine(SetAttackGap());
            // Attack always triggers at 1.5 units or less. Between 1.5 and 2 units it triggers
            // only while gap equals 10.
            if (RabbitDistance <= 1.5f)
            {
                attack();
            }
            else if (RabbitDistance > 1.5f && RabbitDistance <= 2f && gap == 10)
            {
                attack();
            }
        }
        else
        {
            withInAttackRange = false;
            // Out of range, the target drifts back toward temp.
            RabbitTarget.transform.position = Vector3.MoveTowards(RabbitTarget.transform.position, temp.transform.position, 1 * Time.deltaTime);
        }
    }

    /// <summary>
    /// jump silences the running sound and triggers the one-off jump sound. highJumpToRun restores
    /// tempSpeed after 0.5 s, but jump itself is cleared only by resetSpeed.
    /// </summary>
    void JumpNow()
    {
        jump = true;
        if (cycleDog == true)
        {
            CycleDogAnim.SetBool("attack", true);
        }
        else
        {
            SimpleAIDogAnim.SetBool("jumphigh", true);
        }
        Invoke("highJumpToRun", 0.5f);
    }
    /// <summary>
    /// Halves the current speed, for example from 7 to 3.5, and walks for 1.5 s. walkToRun then
    /// calls resetSpeed to restore tempSpeed.
    /// </summary>
    public void DogHittedToHurdle()
    {
        hittedToHurdle = true;
        agent.speed = (agent.speed) * 0.5f;
        SimpleAIDogAnim.SetBool("run", false);
        SimpleAIDogAnim.SetBool("walk", true);
        Invoke("walkToRun", 1.5f);
    }

    public void attackToRun()
    {
        if (cycleDog == true)
        {
            // NotPerfectAttack stays set for one second before NotPerfectAttackFalse clears it.
            CycleDogAnim.SetBool("NotPerfectAttack", true);
            Invoke("NotPerfectAttackFalse", 1);
            CycleDogAnim.SetBool("attack", false);
        }
        else
        {
            SimpleAIDogAnim.SetBool("attackjump", false);
        }
    }
    void NotPerfectAttackFalse()
    {
        CycleDogAnim.SetBool("NotPerfectAttack", false);
    }
    void highJumpToRun()
    {
        agent.speed = tempSpeed;
        if (cycleDog == true)
        {
            CycleDogAnim.SetBool("attack", false);
        }
        else
        {
            SimpleAIDogAnim.SetBool("jumphigh", false);
        }
    }
    void walkToRun()
    {
        resetSpeed();
        SimpleAIDogAnim.SetBool("walk", false);
        SimpleAIDogAnim.SetBool("run", true);
    }
    IEnumerator SetAttackGap()
    {
        yield return new WaitForSeconds(5f);
        // The integer overload excludes 50, so gap lands in 1..49, and the value 10 comes up about
        // once in 49 rolls.
        gap = Random.Range(1, 50);
    }

    /// <summary>
    /// Clears the jump and hurdle state, so the jump sound can play again on the next jump.
    /// </summary>
    void resetSpeed()
    {
        once = false;
        jump = false;
        hittedToHurdle = false;
        agent.speed = tempSpeed;
    }

    /// <summary>
    /// Clearing AIDogrunNow hands the frame logic to the booster block until boostertime reaches 0.
    /// </summary>
    public void SpeedBoosterMethod()
    {
        boostertime = 8;
        speedbooster = true;
        AIDogrunNow = false;
    }
    void SpeedBoosterFalse()
    {
        speedbooster = false;
        AIDogrunNow = true;
    }
    /// <summary>
    /// The cycle model replaces the simple dog for 8 s; the cycle block in Update counts this down.
    /// </summary>
    public void CycleSpeedBoosterMethod()
    {
        cycletime = 8;
        SimpleAIDog.SetActive(false);
        CycleAIDog.SetActive(true);
        cycleDog = true;
        AIDogrunNow = false;
    }
    /// <summary>
    /// Does the same swap back as the end of the cycle block in Update, without the particle or the
    /// speed reset.
    /// </summary>
    void CycleSpeedBoosterFalse()
    {
        SimpleAIDog.SetActive(true);
        CycleAIDog.SetActive(false);
        cycleDog = false;
        AIDogrunNow = true;
    }
}
