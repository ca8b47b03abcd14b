// Stand-in for Unity's NavMeshAgent: it walks straight to its destination; there is no path finding.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8;
        Vector3? destination;

        public bool isOnNavMesh => true;
        /// <summary>
        /// This is the straight-line distance to the destination, where Unity measures along the
        /// computed path.
        /// </summary>
        public float remainingDistance => destination.HasValue ? Vector3.Distance(transform.position, destination.Value) : 0;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination.HasValue && remainingDistance > 0)
            {
                transform.LookAt(new Vector3(destination.Value.x, transform.position.y, destination.Value.z));
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
            }
        }
    }
}
