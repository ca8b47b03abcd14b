// Stand-in for Unity's MonoBehaviour: coroutines and print.
using System.Collections;
using System.Reflection;
using StandInEngine;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Runs to the first yield at once
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
