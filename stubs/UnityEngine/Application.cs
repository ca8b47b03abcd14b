// Stand-in for Unity's Application: the browser prints the address; Quit ends the host.
using System;
using StandInEngine;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quitRequested = true;
        }

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }
}
