// Stand-in for Unity's Time: the frame's scaled length and the time scale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }
}
