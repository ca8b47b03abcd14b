using UnityEngine;

/// <summary>
/// Sits on the covers object; a restart clears coverInitilized.
/// </summary>
public class MyCover : MonoBehaviour
{
    public static bool coverInitilized;
}
