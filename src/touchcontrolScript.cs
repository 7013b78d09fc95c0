/*
 * Reads single-finger swipes and turns an upward swipe into a jump for the player's dog. The
 * touch's start and end positions are kept across frames. When the touch ends, the larger axis of
 * movement decides the direction, and only an up swipe does anything. A jump sets the animator
 * flag on the chosen dog model, plays the jump sound if sound is on, and raises the static jump
 * flag. It then schedules endhighJump to clear both after 0.75 s on a bicycle or 0.5 s on foot.
 */
using UnityEngine;

public class touchcontrolScript : MonoBehaviour
{
    private Vector3 fp;
    private Vector3 lp;

    public PlayerDogController playerController;
    public GameObject jumpsound;
    private float dragDistance;
    private float dragDistance1;
    /// <summary>
    /// Shared by all instances; it stays true from an up swipe until the scheduled endhighJump
    /// clears it.
    /// </summary>
    public static bool jump;
    public Animator[] SimpleDogAnim;
    public Animator[] CycleDogAnim;

    /// <summary>
    /// Index into both animator arrays, read from the CurrentDog preference, so each array needs an
    /// entry at that index.
    /// </summary>
    private int currentDog;

    // Use this for initialization
    void Start()
    {
        jump = false;
        currentDog = PlayerPrefs.GetInt("CurrentDog");

        // Uses integer arithmetic: a screen 1920 pixels high gives 192, the least travel on either
        // axis that counts as a swipe.
        dragDistance1 = Screen.height * 10 / 100; //dragDistance1 is 10% height of the screen

    }

    // Update is called once per frame
    void Update()
    {

        // Only frames with exactly one finger down are read, so touch phases that occur during
        // multi-touch are skipped.
        if (Input.touchCount == 1)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                fp = t.position;
                lp = t.position;
            }
            else if (t.phase == TouchPhase.Moved)
            {
                lp = t.position;
            }
            else if (t.phase == TouchPhase.Ended)
            {
                lp = t.position;

                // Example: a touch from (500,300) to (520,600) moves 300 on y, which is at least
                // 192 and beats the 20 on x, so it is an up swipe.
                if (Mathf.Abs(lp.x - fp.x) >= dragDistance1 || Mathf.Abs(lp.y - fp.y) >= dragDistance1)//It's a drag
                {

                    //check if the drag is vertical or horizontal
                    if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))//If the horizontal movement is greater than the vertical movement...
                    {
                        if (lp.x > fp.x)  //If the movement was to the right)
                        {
                            //Right swipe
                        }
                        else
                        {
                            //Left swipe
                        }
                    }
                    else//the vertical movement is greater than the horizontal movement
                    {
                        if (lp.y > fp.y)  //If the movement was up
                        {
                            //Up swipe
                            if (playerController.cycleDog || playerController.cycleDog)
                            {
                                CycleDogAnim[currentDog].SetBool("jump", true);
                                if (PlayerPrefs.GetInt("Sound") == 1) {
                                    GameObject soundObject = Instantiate(jumpsound, transform.position, transform.rotation);
                                    Destroy(soundObject, soundObject.transform.GetComponent<AudioSource>().clip.length);
                                }

                                // The bicycle jump pose is held for 0.75 s before endhighJump
                                // resets it.
                                CancelInvoke("endhighJump");
                                Invoke("endhighJump", 0.75f);
                                jump = true;
                            }
                            else
                            {
                                SimpleDogAnim[currentDog].SetBool("jumphigh", true);
                                if (PlayerPrefs.GetInt("Sound") == 1) {
                                    GameObject soundObject = Instantiate(jumpsound, transform.position, transform.rotation);
                                    Destroy(soundObject, soundObject.transform.GetComponent<AudioSource>().clip.length);
                                }

                                CancelInvoke("endhighJump");
                                Invoke("endhighJump", 0.5f);
                                jump = true;
                            }

                        }
                        else
                        {
                            //Down swipe
                        }
                    }
                }
                else
                {
                }
            }
        }

    }

    void endlowJump()
    {
        SimpleDogAnim[currentDog].SetBool("jumplow", false);
    }

    /// <summary>
    /// Chooses the animator from the player's cycleDog state when it runs, not when the jump began,
    /// then clears that flag and jump.
    /// </summary>
    void endhighJump()
    {
        if (playerController.cycleDog || playerController.cycleDog)
        {
            CycleDogAnim[currentDog].SetBool("jump", false);
            jump = false;
        }
        else
        {

            SimpleDogAnim[currentDog].SetBool("jumphigh", false);
            jump = false;
        }
    }

}
