/*
 * Finish-line trigger that decides the race result; on an object named SpawnerDestroy it cleans up
 * spawners instead. Start caches the scene and resets the shared GameOver flag to 0, which
 * RabbitScript reads. Each frame, Update publishes this object's position, looks the arrow up
 * again if it is missing, and after a finish turns the result canvas to face the win camera. The
 * first dog to enter sets GameOver to 1, removes the arrow, shows the canvas and disables the
 * collider. It then sends WinRace or LossRace to the scene's controller and win or loss messages
 * to the player and the active AI dogs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class RaceWinController : MonoBehaviour
{
    Scene activeScene;

    public RacingGameplayController playerdogRacing;
    public HuntingGameplayController playerdogHunting;

    public AIDogsRunning[] AIDog1;
    public AIDogsRunning[] AIDog2;
    public AIDogsRunning[] AIDog3;
    public AIDogsRunning[] AIDog4;

    public PlayerDogController player;

    public GameObject DirectionalArrow;
    public GameObject Canvas;

    /// <summary>
    /// Static so other code can read the finish position without a reference; it is set in Start
    /// and refreshed every frame.
    /// </summary>
    public static Vector3 positn;

    bool rotateNow;
    bool once;

    // Start is called before the first frame update
    void Start()
    {
        activeScene = SceneManager.GetActiveScene();

        positn = transform.position;
        once = false;
        PlayerPrefs.SetInt("GameOver", 0);
    }

    // Update is called once per frame
    void Update()
    {
        positn = transform.position;

        // Unity's null check treats a destroyed object as missing, so after the finish destroys
        // the arrow this tag lookup runs each frame and finds another arrow if one exists.
        if (!DirectionalArrow)
        {
            DirectionalArrow = GameObject.FindGameObjectWithTag("DirectionalArrow");

        }

        if (rotateNow)
        {
            // Finds the camera by name every frame, so an object named WinActionCamera must exist
            // once rotateNow is set.
            Canvas.transform.LookAt(GameObject.Find("WinActionCamera").transform);
        }
    }


    void OnTriggerEnter(Collider col)

    {

        // The object's name picks the role: under this name the trigger only handles spawners and
        // never decides a result.
        if (this.gameObject.name == "SpawnerDestroy")
        {


            if (col.gameObject.tag == "PickupSpawner")
            {
                Debug.Log("Pick up Spawner Destroyed");
                Destroy(col.gameObject);

            }


            else if (col.gameObject.tag == "HurdleSpawner")
            {
                // Hurdle spawners are kept but stopped, with spawning turned off and their spline
                // speed set to 0.
                col.gameObject.GetComponent<HurdlesSpawner>().spawn = false;
                col.gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0);
            }
        }




        else if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
        {
            PlayerPrefs.SetInt("GameOver", 1);

            Destroy(DirectionalArrow);

            Canvas.SetActive(true);

            // Disabling the trigger keeps later dogs from producing a second result.
            gameObject.GetComponent<BoxCollider>().enabled = false;

            // The racing branch tests once in its own condition while the hunting branch nests it;
            // either way the controller gets one result message.
            if (activeScene.name == "GameplayRacing" && once == false)
            {

                Debug.Log("Race Win");
                playerdogRacing.SendMessage("WinRace");
                once = true;
            }

            else if ((activeScene.name == "GameplayHuntingRace" || activeScene.name == "GameplayHunting"))
            {
                if (!once)
                {
                    Debug.Log("Race Win");
                    playerdogHunting.SendMessage("WinRace");
                    once = true;
                }
            }

            // These messages are outside the once guard and reach the AI dogs chosen by the
            // ActiveAIDogs indices.
            player.SendMessage("PlayerDogWin");
            AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
            AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
            AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
            AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
            rotateNow = true;

        }






        else if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog2" || col.gameObject.tag == "dog3" || col.gameObject.tag == "dog4" || col.gameObject.tag == "dog1Cycle" || col.gameObject.tag == "dog2Cycle" || col.gameObject.tag == "dog3Cycle" || col.gameObject.tag == "dog4Cycle")
        {
            Destroy(DirectionalArrow);

            PlayerPrefs.SetInt("GameOver", 1);

            Canvas.SetActive(true);

            gameObject.GetComponent<BoxCollider>().enabled = false;

            if (activeScene.name == "GameplayRacing" && once == false)
            {

                playerdogRacing.SendMessage("LossRace");

                once = true;
            }

            else if ((activeScene.name == "GameplayHuntingRace" || activeScene.name == "GameplayHunting"))
            {
                if (!once)
                {
                    playerdogHunting.SendMessage("LossRace");
                    once = true;
                }
            }

            // Separate ifs, but each tag matches just one of them, so one AI dog wins and every
            // other dog is sent a loss.
            if ((col.gameObject.tag == "dog1") || col.gameObject.tag == "dog1Cycle")
            {
                AIDog1[ActiveAIDogs.index1].SendMessage("AIDogWin");
                AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                player.SendMessage("PlayerDogLoss");
            }

            if ((col.gameObject.tag == "dog2") || col.gameObject.tag == "dog2Cycle")
            {
                AIDog2[ActiveAIDogs.index2].SendMessage("AIDogWin");
                AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                player.SendMessage("PlayerDogLoss");
            }

            if ((col.gameObject.tag == "dog3") || col.gameObject.tag == "dog3Cycle")
            {
                AIDog3[ActiveAIDogs.index3].SendMessage("AIDogWin");
                AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                player.SendMessage("PlayerDogLoss");

            }

            if ((col.gameObject.tag == "dog4") || col.gameObject.tag == "dog4Cycle")
            {
                AIDog4[ActiveAIDogs.index4].SendMessage("AIDogWin");
                AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                player.SendMessage("PlayerDogLoss");
            }

            rotateNow = true;
        }

    }

}
