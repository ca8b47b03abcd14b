// Stand-in for Unity's SystemInfo: what the device supports.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static bool supportsImageEffects = true;
    }
}
