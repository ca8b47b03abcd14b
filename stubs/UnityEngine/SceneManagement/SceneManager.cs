// Stand-in for Unity's SceneManager: the load takes effect at the end of the frame.
using StandInEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
