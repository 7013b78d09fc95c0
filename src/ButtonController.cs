/*
 * Rotates playerDog about the vertical axis at 15 degrees per second while a turn button is held.
 * The UI pointer down and up handlers set and clear the two flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{

    public bool turnLeft, turnRight;

    public GameObject playerDog;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // If both flags are set, left wins.
        if (turnLeft == true)
        {
            playerDog.transform.Rotate(Vector3.up, -15 * Time.deltaTime);
        }
        else if (turnRight == true)
        {
            playerDog.transform.Rotate(Vector3.up, 15 * Time.deltaTime);
        }
    }

    public void TurnLeftPointerDown()
    {
        turnLeft = true;
    }
    public void TurnLeftPointerUp()
    {
        turnLeft = false;
    }
    public void TurnRightPointerDown()
    {
        turnRight = true;
    }
    public void TurnRightPointerUp()
    {
        turnRight = false;
    }

}
