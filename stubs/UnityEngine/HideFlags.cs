// Stand-in for Unity's HideFlags.
namespace UnityEngine
{
    public enum HideFlags
    {
        HideAndDontSave = 61
    }
}
