/*
 * Drives the rabbit that the dogs chase. Setup in Update waits for the first frame with timeScale
 * at 1; it caches the scene, starts the idle timer, clears both hunt flags, schedules the drop
 * reveal and nearly stops the spline mover. Once idle sets RabitRunNow, each frame paces the
 * rabbit at the average agent speed of the four active AI dogs, each chosen from its array by an
 * ActiveAIDogs index. A catch by an attack-tagged collider ends the chase: in GameplayHuntingRace
 * it only records who caught it, while in GameplayHunting it also hands out win and loss messages
 * and tells the hunting controller the result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
using UnityEngine.SceneManagement;

public class RabbitScript : MonoBehaviour
{
    public Animator RabitAnim1;
    public Animator RabitAnim2;
    public splineMove rabbitSpline;
    public float HuntingSpeed;
    public float RacingSpeed;
    public float HuntingRaceSpeed;
    public float targetSpeed;


    public GameObject[] enemy1;
    public GameObject[] enemy2;
    public GameObject[] enemy3;
    public GameObject[] enemy4;
    public GameObject playerDog;

    public GameObject rabbitTarget;
    public GameObject DroppingRabbit;

    public GameObject can;
    public HuntingGameplayController HuntingGameplay;

    Scene activeScene;


    /// <summary>
    /// Makes the setup block in Update run a single time.
    /// </summary>
    bool once;
    /// <summary>
    /// Set only by the idle coroutine; gates the chase block in Update.
    /// </summary>
    bool RabitRunNow;

    // Start is called before the first frame update
    void Start()
    {
        once = false;
    }
    /// <summary>
    /// Runs from the 18-second Invoke in setup: it swaps the dropping model for the rabbit's own
    /// mesh and turns on the second animator.
    /// </summary>
    void RabbitDownDrop()
    {
        DroppingRabbit.SetActive(false);
        gameObject.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
        RabitAnim2.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {


        // All work, including setup and therefore the start of every timer, waits for a frame
        // where timeScale is exactly 1.
        if (Time.timeScale == 1)
        {

            if (once == false)
            {

                // Cached here rather than in Start; idle and OnTriggerEnter compare this cached
                // name.
                activeScene = SceneManager.GetActiveScene();


                // Coroutine code runs up to its first yield, and both branches of idle yield
                // before touching RabitRunNow, so setting it false on the next line does not undo
                // anything.
                StartCoroutine(idle());
                RabitRunNow = false;

                targetSpeed = 0;

                PlayerPrefs.SetInt("RabbitHuntPlayerDog", 0);
                PlayerPrefs.SetInt("RabbitHuntAIDog", 0);

                if (activeScene.name != "GameplayRacing")
                {
                    Invoke("RabbitDownDrop", 18);
                }


                // A tiny speed rather than zero keeps the spline mover nearly still until the
                // chase begins.
                rabbitSpline.ChangeSpeed(0.001f);

                once = true;
            }



            if (RabitRunNow && PlayerPrefs.GetInt("GameOver") == 0)
            {
                // Average of the four active AI dogs' agent speeds: speeds 4, 5, 6 and 7 sum to
                // 22, and 22 × 0.25 gives 5.5.
                targetSpeed = (enemy1[ActiveAIDogs.index1].GetComponent<AIDogsRunning>().agent.speed + enemy2[ActiveAIDogs.index2].GetComponent<AIDogsRunning>().agent.speed + enemy3[ActiveAIDogs.index3].GetComponent<AIDogsRunning>().agent.speed + enemy4[ActiveAIDogs.index4].GetComponent<AIDogsRunning>().agent.speed )* 0.25f;


                // Position moves at targetSpeed units per second toward rabbitTarget; the rotation
                // step is targetSpeed degrees per frame.
                transform.position = Vector3.MoveTowards(transform.position, rabbitTarget.transform.position, targetSpeed * Time.deltaTime);
                gameObject.transform.rotation = Quaternion.RotateTowards(transform.rotation, rabbitTarget.transform.rotation, targetSpeed);
                RabitAnim2.SetBool("run", true);

                if (activeScene.name == "GameplayHunting")
                {
                    // In GameplayHunting the spline runs 1 faster than the average, so 5.5 becomes
                    // 6.5; the other two scenes use the average as is.
                    rabbitSpline.ChangeSpeed(targetSpeed+ 1.0f);
                }
                else if (activeScene.name == "GameplayHuntingRace")
                {
                    rabbitSpline.ChangeSpeed(targetSpeed);
                }
                else if (activeScene.name == "GameplayRacing")
                {
                    rabbitSpline.ChangeSpeed(targetSpeed);
                }

                  }
            else if (RabitRunNow && PlayerPrefs.GetInt("GameOver") == 1)
            {

                // After game over the spline speed is fixed at 5, whatever the dogs are doing.
                rabbitSpline.ChangeSpeed(5);
            }

        }
    }



    /// <summary>
    /// Timeline outside GameplayRacing: idle2 at 3 s, RabbitDownDrop at 18 s, running from 23 s. In
    /// GameplayRacing the rabbit runs from 17 s and is never dropped. WaitForSeconds counts scaled
    /// time.
    /// </summary>
    IEnumerator idle()
    {

        if (activeScene.name != "GameplayRacing")
        {
            yield return new WaitForSeconds(3);
            RabitAnim1.SetBool("idle2", true);


            yield return new WaitForSeconds(20);
            RabitRunNow = true;
        }

        else
        {
            yield return new WaitForSeconds(17);
            RabitRunNow = true;
        }





    }

    private void OnTriggerEnter(Collider collider)
    {
        if (activeScene.name == "GameplayHuntingRace")
        {

            // Attack tags are tested in order and only the first match acts. Destroying the rabbit
            // stops any further contacts.
            if (collider.gameObject.tag == "AIDog1Attack")
            {
                enemy1[ActiveAIDogs.index1].SendMessage("deadbody");
                
                rabbitIsDead();
                Destroy(gameObject);
            }
            else if (collider.gameObject.tag == "AIDog2Attack")
            {
                enemy2[ActiveAIDogs.index2].SendMessage("deadbody");
                
                rabbitIsDead();
                Destroy(gameObject);
            }
            else if (collider.gameObject.tag == "AIDog3Attack")
            {
                enemy3[ActiveAIDogs.index3].SendMessage("deadbody");
                
                rabbitIsDead();
                Destroy(gameObject);
            }
            else if (collider.gameObject.tag == "AIDog4Attack")
            {
                enemy4[ActiveAIDogs.index4].SendMessage("deadbody");
                
                rabbitIsDead();
                Destroy(gameObject);
            }



            else if (collider.gameObject.tag == "PlayerDogAttack")
            {
                // A player catch sets RabbitHuntPlayerDog and does not call rabbitIsDead, so
                // RabbitHuntAIDog stays 0.
                playerDog.SendMessage("deadbody");
                PlayerPrefs.SetInt("RabbitHuntPlayerDog", 1);
                Destroy(gameObject);

            }

        }

        else if (activeScene.name == "GameplayHunting")
        {

            // Here a catch decides the match: the catching AI dog gets AIDogWin, the other three
            // and the player are told they lost, and the controller gets LossRace.
            if (collider.gameObject.tag == "AIDog1Attack")
            {
                enemy1[ActiveAIDogs.index1].SendMessage("AIDogWin");
                enemy2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                enemy3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                enemy4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                playerDog.SendMessage("PlayerDogLoss");
                enemy1[ActiveAIDogs.index1].SendMessage("deadbody");
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();
                Destroy(gameObject);
            }

            else if (collider.gameObject.tag == "AIDog2Attack")
            {
                enemy1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                enemy2[ActiveAIDogs.index2].SendMessage("AIDogWin");
                enemy3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                enemy4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                playerDog.SendMessage("PlayerDogLoss");
                enemy2[ActiveAIDogs.index2].SendMessage("deadbody");
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();
                Destroy(gameObject);
            }

            else if (collider.gameObject.tag == "AIDog3Attack")
            {
                enemy1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                enemy2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                enemy3[ActiveAIDogs.index3].SendMessage("AIDogWin");
                enemy4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                playerDog.SendMessage("PlayerDogLoss");
                enemy3[ActiveAIDogs.index3].SendMessage("deadbody");
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();
                Destroy(gameObject);
            }

            else if (collider.gameObject.tag == "AIDog4Attack")
            {
                enemy1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                enemy2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                enemy3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                enemy4[ActiveAIDogs.index4].SendMessage("AIDogWin");
                playerDog.SendMessage("PlayerDogLoss");
                enemy4[ActiveAIDogs.index4].SendMessage("deadbody");
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();
                Destroy(gameObject);
            }



            else if (collider.gameObject.tag == "PlayerDogAttack")
            {
                // The player's catch is the one win case: all four AI dogs get AIDogLoss and the
                // hunting controller gets WinRace.
                playerDog.SendMessage("deadbody");
                playerDog.SendMessage("PlayerDogWin");
                enemy1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                enemy2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                enemy3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                enemy4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                PlayerPrefs.SetInt("RabbitHuntPlayerDog", 1);
                HuntingGameplay.SendMessage("WinRace");
                Destroy(gameObject);
            }

        }


    }

    /// <summary>
    /// Called only from the AI-dog catch branches; it pairs with RabbitHuntPlayerDog, which the
    /// player branches set directly.
    /// </summary>
    void rabbitIsDead()
    {
        PlayerPrefs.SetInt("RabbitHuntAIDog", 1);
    }



}
