// Stand-in for Unity's Physics: rays against the enabled colliders, stepped along the ray.
using System.Linq;
using StandInEngine;

namespace UnityEngine
{
    public static class Physics
    {
        const float Step = 0.02f;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // This overload tests every layer, while Unity's default mask leaves out the Ignore
            // Raycast layer.
            return Raycast(origin, direction, out hitInfo, maxDistance, ~0);
        }

        // A collider that the ray starts in is left out
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            CapsuleCollider[] colliders = Engine.objects.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                .Select(go => go.GetComponent<CapsuleCollider>())
                .Where(c => c != null && c.enabled && c.Distance(origin) > c.radius).ToArray();
            direction = direction.normalized;
            // Points are tested only every 0.02 units, so a collider thinner than a step can be
            // passed over, where Unity tests the ray exactly.
            for (float d = 0; d <= maxDistance; d += Step)
            {
                Vector3 point = origin + direction * d;
                CapsuleCollider hit = colliders.FirstOrDefault(c => c.Distance(point) <= c.radius);
                if (hit != null)
                {
                    hitInfo = new RaycastHit { collider = hit };
                    return true;
                }
            }
            hitInfo = default;
            return false;
        }
    }
}
