/*
 * Moves a patrolling enemy between randomly chosen children of the object tagged "Waypoints" using
 * a NavMeshAgent. Start sets up the agent and the first destination. Each frame, Update calls
 * FindTarget and then Move until targetFound is set. Move picks a new random waypoint on arrival,
 * or when a short ray meets something. Other movement types set no destination.
 */
using UnityEngine;
using UnityEngine.AI;

public class MyMovementBehaviour : MonoBehaviour
{

    Rigidbody _Rigidbody;
    NavMeshAgent _NavMeshAgent;
    Animator _Animator;

    Vector3 moveDirection;

    MyCover Covers;
    int coverNumber;

    Transform waypoints;
    int waypointNumber;

    public enum MovementType
    {
        Standwatch,
        GetCoverNow,
        Patrolling
    }

    public MovementType _MovementType = MovementType.Patrolling;

    RaycastHit hit;
    float arrivalDistance;
    public bool targetFound;
    public bool setNewWaypoint;

    void Start()
    {
        // Time.timeScale is global and survives scene loads, so this puts the game back at normal
        // speed after a slow-motion kill or a pause.
        Time.timeScale = 1;
        _Rigidbody = GetComponent<Rigidbody>();
        _Animator = GetComponent<Animator>();
        Covers = GameObject.FindGameObjectWithTag("Covers").GetComponent<MyCover>();
        // The int Random.Range gives 0 to 99, which is clamped to 0 or 1. That is a 1 in 100
        // chance of having to reach the exact point; otherwise arrival counts within 1 unit.
        arrivalDistance = Mathf.Clamp(Random.Range(0, 100), 0, 1);
        InitNavmesh();
    }

    void InitNavmesh()
    {
        _NavMeshAgent = GetComponent<NavMeshAgent>();
        _NavMeshAgent.acceleration = 60;
        if (!_NavMeshAgent.isOnNavMesh)
        {
            Debug.LogError("Enemy Is Not On Nevmesh .");
        }
        if (_MovementType == MovementType.Patrolling)
        {
            waypoints = GameObject.FindGameObjectWithTag("Waypoints").transform;
            // The int version of Random.Range leaves out the upper bound, so any waypoint child
            // can be picked.
            waypointNumber = Random.Range(0, waypoints.childCount);
            _NavMeshAgent.SetDestination(waypoints.GetChild(waypointNumber).position);
            _Animator.SetBool("walk", true);
            return;
        }
        if (_MovementType == MovementType.GetCoverNow)
        {//Not In Use
        }
    }

    void Update()
    {
        if (targetFound)
        {
        }
        else
        {
            FindTarget();
        }
    }

    void FindTarget()
    {//Basic Ai Behaviour To Follow Waypoints
        Move();
    }
    void Move()
    {
        if (_MovementType == MovementType.Patrolling)
        {
            if (_NavMeshAgent.remainingDistance <= arrivalDistance)
            {
                // The same waypoint can be drawn again, in which case another draw happens on a
                // later frame while the enemy is still within arrival distance.
                waypointNumber = Random.Range(0, waypoints.childCount);
                _NavMeshAgent.SetDestination(waypoints.GetChild(waypointNumber).position);
            }

            //By rey cast check obstalces
            if (Physics.Raycast(transform.position, transform.forward, out hit, .1f, 13) ||
                Physics.Raycast(transform.position, transform.right, out hit, .1f, 13) ||
                Physics.Raycast(transform.position, -transform.right, out hit, .1f, 13))
            {
                // Rays of 0.1 units go forward, right and left; any hit sends the enemy to another
                // random waypoint.
                Debug.DrawLine(transform.position, hit.transform.position);
                waypointNumber = Random.Range(0, waypoints.childCount);
                _NavMeshAgent.SetDestination(waypoints.GetChild(waypointNumber).position);
            }
            return;
        }
        else
        {
        }

    }
}
