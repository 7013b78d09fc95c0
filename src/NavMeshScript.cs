/*
 * Keeps a NavMeshAgent disabled at first. After 18 seconds in GameplayRacing, or 23 seconds in any
 * other scene, it enables the agent and sends it toward Target every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class NavMeshScript : MonoBehaviour
{
    private NavMeshAgent agent;
    public Transform Target;
    bool once;
    bool activeAgent;
    Scene activeScene;

    // Use this for initialization
    void Start()
    {
        once = false;
        activeScene = SceneManager.GetActiveScene();
        StartCoroutine(ActiveNavMeshAgent());
    }

    // Update is called once per frame
    void Update()
    {
        if (!once)
        {
            agent = gameObject.GetComponent<NavMeshAgent>();
            agent.enabled = false;
            once = true;
        }

        if (activeAgent)
        {
            agent.enabled = true;
            // The destination is set again each frame, so the path follows a moving Target; Target
            // must be assigned.
            agent.SetDestination(Target.position);
        }
    }

    IEnumerator ActiveNavMeshAgent()
    {
        if (activeScene.name != "GameplayRacing")
        {
            yield return new WaitForSeconds(23);
            activeAgent = true;
        }
        else
        {
            yield return new WaitForSeconds(18);
            activeAgent = true;
        }
    }
}
