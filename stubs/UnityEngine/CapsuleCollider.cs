// Stand-in for Unity's CapsuleCollider: an upright capsule standing on its object's position.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public float height = 2;
        public float radius = 0.5f;

        // How far a point is from the capsule's axis
        internal float Distance(Vector3 point)
        {
            Vector3 bottom = transform.position + Vector3.up * radius;
            float axis = System.Math.Max(height - 2 * radius, 0);
            float along = System.Math.Clamp(point.y - bottom.y, 0, axis);
            return Vector3.Distance(point, bottom + Vector3.up * along);
        }
    }
}
