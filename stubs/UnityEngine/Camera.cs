// Stand-in for Unity's Camera; nothing is rendered.
using System.Linq;
using StandInEngine;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The active camera tagged MainCamera
        public static Camera main => Engine.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }
}
