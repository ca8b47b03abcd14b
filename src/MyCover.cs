using UnityEngine;

/// <summary>
/// Sits on the covers object; a restart clears coverInitialized.
/// </summary>
public class MyCover : MonoBehaviour
{
    public static bool coverInitialized;
}
