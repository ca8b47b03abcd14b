// Stand-in for Unity's Coroutine: a running routine and what it waits for.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float secondsLeft;
        internal bool endOfFrame;
        internal int frame;
    }
}
