/*
 * Drives a level-select menu that one script serves for three game modes, chosen by the name of
 * the GameObject it sits on. Start reads that mode's unlocked-level count from PlayerPrefs, hides
 * the matching lock images and picks the scene build index to load. Next and Previous change the
 * shared page index count, and Update slides the level and lock pages every frame toward the left,
 * center and right anchors for that index. StartGame stores the chosen level for the mode, swaps
 * to the loading panel, and after a fixed delay loads the chosen scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    /// <summary>
    /// Level pages and lock pages are paired by index and moved to the same targets, so element i
    /// of each array must be the same page.
    /// </summary>
    public GameObject [] LevelPage;
    public GameObject[] LocksPage;
    public GameObject loadingpanel;
    public GameObject LevelPanel;
    public GameObject LoadingRabbit;

    /// <summary>
    /// Index of the page shown at center, kept between 0 and LevelPage.Length - 1 by Next and
    /// Previous.
    /// </summary>
    int count;
    int UnlockedLevels;
    int SceneToLoad;
    public Transform center;
    public Transform left;
    public Transform right;
    public Button next;
    public Button previous;
    public Slider loadingbar;

    public Image[] locks;

    bool loadScene;
    int speed;

    void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        speed = 10;
        count = 0;
        // The mode comes from the GameObject name. If no name matches, UnlockedLevels and
        // SceneToLoad keep their default of 0.
        if (gameObject.name == "RacingLevels")
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a mode with no saved progress
            // unlocks nothing here.
            UnlockedLevels = PlayerPrefs.GetInt("RacingLevel");
            LoadingRabbit.SetActive(false);
            SceneToLoad = 2;
        }
        else if(gameObject.name == "HuntingLevels")
        {
            UnlockedLevels = PlayerPrefs.GetInt("HuntingLevel");
            LoadingRabbit.SetActive(true);
            SceneToLoad = 3;
        }
        else if (gameObject.name == "HuntingRaceLevels")
        {
            UnlockedLevels = PlayerPrefs.GetInt("HuntingRaceLevel");
            LoadingRabbit.SetActive(true);
            SceneToLoad = 4;
        }
        // Runs once at startup, so progress saved while this menu is open is not shown until Start
        // runs again.
        UnlockLevel(UnlockedLevels);

        Debug.Log(SceneToLoad);


    }

    /// <summary>
    /// Hides the first level - 1 lock images. For level 3 the loop runs for i = 0 and 1, so
    /// locks[0] and locks[1] are disabled. For level 0 or 1 the loop body never runs.
    /// </summary>
    void UnlockLevel(int level)
    {
        for(int i =0; i<level-1; i++)
        {
            locks[i].enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch moves the pages around count toward their anchors by a fraction speed *
        // deltaTime of the remaining distance. At 60 fps that is about 10 * 0.0167 ≈ 0.17 per
        // frame, which gives an ease-out slide.
        if(count==0)
        {
            LevelPage[0].transform.position = Vector3.Lerp(LevelPage[0].transform.position, center.transform.position, speed * Time.deltaTime);
            LevelPage[1].transform.position = Vector3.Lerp(LevelPage[1].transform.position, right.transform.position, speed * Time.deltaTime);

            LocksPage[0].transform.position = Vector3.Lerp(LocksPage[0].transform.position, center.transform.position, speed * Time.deltaTime);
            LocksPage[1].transform.position = Vector3.Lerp(LocksPage[1].transform.position, right.transform.position, speed * Time.deltaTime);

        }
        else if(count==1)
        {
            LevelPage[0].transform.position = Vector3.Lerp(LevelPage[0].transform.position, left.transform.position, speed * Time.deltaTime);
            LevelPage[1].transform.position = Vector3.Lerp(LevelPage[1].transform.position, center.transform.position, speed * Time.deltaTime);
            LevelPage[2].transform.position = Vector3.Lerp(LevelPage[2].transform.position, right.transform.position, speed * Time.deltaTime);

            LocksPage[0].transform.position = Vector3.Lerp(LocksPage[0].transform.position, left.transform.position, speed * Time.deltaTime);
            LocksPage[1].transform.position = Vector3.Lerp(LocksPage[1].transform.position, center.transform.position, speed * Time.deltaTime);
            LocksPage[2].transform.position = Vector3.Lerp(LocksPage[2].transform.position, right.transform.position, speed * Time.deltaTime);

        }
        else if(count==2)
        {
            LevelPage[1].transform.position = Vector3.Lerp(LevelPage[1].transform.position, left.transform.position, speed * Time.deltaTime);
            LevelPage[2].transform.position = Vector3.Lerp(LevelPage[2].transform.position, center.transform.position, speed * Time.deltaTime);
            LevelPage[3].transform.position = Vector3.Lerp(LevelPage[3].transform.position, right.transform.position, speed * Time.deltaTime);

            LocksPage[1].transform.position = Vector3.Lerp(LocksPage[1].transform.position, left.transform.position, speed * Time.deltaTime);
            LocksPage[2].transform.position = Vector3.Lerp(LocksPage[2].transform.position, center.transform.position, speed * Time.deltaTime);
            LocksPage[3].transform.position = Vector3.Lerp(LocksPage[3].transform.position, right.transform.position, speed * Time.deltaTime);

        }
        else if(count==3)
        {
            LevelPage[2].transform.position = Vector3.Lerp(LevelPage[2].transform.position, left.transform.position, speed * Time.deltaTime);
            LevelPage[3].transform.position = Vector3.Lerp(LevelPage[3].transform.position, center.transform.position, speed * Time.deltaTime);
            LevelPage[4].transform.position = Vector3.Lerp(LevelPage[4].transform.position, right.transform.position, speed * Time.deltaTime);


            LocksPage[2].transform.position = Vector3.Lerp(LocksPage[2].transform.position, left.transform.position, speed * Time.deltaTime);
            LocksPage[3].transform.position = Vector3.Lerp(LocksPage[3].transform.position, center.transform.position, speed * Time.deltaTime);
            LocksPage[4].transform.position = Vector3.Lerp(LocksPage[4].transform.position, right.transform.position, speed * Time.deltaTime);

        }
        else if(count==4)
        {
            LevelPage[3].transform.position = Vector3.Lerp(LevelPage[3].transform.position, left.transform.position, speed * Time.deltaTime);
            LevelPage[4].transform.position = Vector3.Lerp(LevelPage[4].transform.position, center.transform.position, speed * Time.deltaTime);


            LocksPage[3].transform.position = Vector3.Lerp(LocksPage[3].transform.position, left.transform.position, speed * Time.deltaTime);
            LocksPage[4].transform.position = Vector3.Lerp(LocksPage[4].transform.position, center.transform.position, speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Moves one page forward unless the last page is already centered.
    /// </summary>
    public void Next()
    {
        if (count != LevelPage.Length - 1)
        {
            count++;
            // Both buttons stay disabled for half a second, the time the slide is given to play
            // out before another step.
            next.interactable = false;
            previous.interactable = false;
            // Invoke finds the method by its name string, so renaming ActiveButtons needs this
            // string changed to match.
            Invoke("ActiveButtons", 0.5f);
            Debug.Log("Count " + count);
        }
        
    }
    public void Previous()
    {
        if (count != 0)
        {
            count--;
            next.interactable = false;
            previous.interactable = false;
            Invoke("ActiveButtons", 0.5f);
            Debug.Log("Count " + count);
        }

    }
    /// <summary>
    /// i is the level number passed by the button. It is saved under the mode's key for the
    /// gameplay scene to read.
    /// </summary>
    public void StartGame(int i)
    {
        Debug.Log(i);
        if(gameObject.name == "RacingLevels")
        {
            PlayerPrefs.SetInt("RacingCurrentLevel", i);
        }
        else if(gameObject.name == "HuntingLevels")
        {
            PlayerPrefs.SetInt("HuntingCurrentLevel", i);
        }
        else if (gameObject.name == "HuntingRaceLevels")
        {
            PlayerPrefs.SetInt("HuntingRaceCurrentLevel", i);
        }


        loadingpanel.SetActive(true);
        LevelPanel.SetActive(false);
        // The scene load starts only after the loading panel has been shown for 7 seconds.
        Invoke("LoadScene", 7f);
    }
    void LoadScene()
    {
        StartCoroutine(LoadAsynchronously(SceneToLoad));
    }
    /// <summary>
    /// Yields once per frame until the load finishes. Unity replaces the current scene when the
    /// load completes.
    /// </summary>
    IEnumerator LoadAsynchronously(int index)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(index);

        while(!operation.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Called through Invoke from Next and Previous to end the button lockout.
    /// </summary>
    void ActiveButtons()
    {
        next.interactable = true;
        previous.interactable = true;
    }
}
