// Stand-in for the inverse-kinematics script on each enemy; there is no animation to adjust.
using UnityEngine;

public class IKControl : MonoBehaviour
{
}
