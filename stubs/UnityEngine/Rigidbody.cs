// Stand-in for Unity's Rigidbody; there are no dynamics.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
    }
}
