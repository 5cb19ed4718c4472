using UnityEngine;
using UnityEngine.AI;

public class EnemyMovement : MonoBehaviour
{
    [SerializeField]
    private NavMeshAgent agent;
    private Transform targetToFollow;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // Needs an object named "Ball" in the scene when Start runs.
        targetToFollow = GameObject.Find("Ball").transform;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(agent.velocity);
        // The path is recomputed every frame so the agent keeps tracking the moving ball.
        agent.SetDestination(targetToFollow.position);

    }
}
