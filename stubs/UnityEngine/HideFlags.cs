// Stand-in for Unity's HideFlags.
namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideAndDontSave = 61
    }
}
