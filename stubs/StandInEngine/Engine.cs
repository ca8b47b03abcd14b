// The stand-in engine's host side (Unity's own player loop): scenes, prefabs, frames, life cycle and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandInEngine
{
    public static class Engine
    {
        public const float FrameLength = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;
        internal static bool quitRequested;
        static bool loading;
        static int frame;

        // The scene's objects, inactive ones too, prefabs left out
        public static IReadOnlyList<GameObject> Objects => objects;
        public static bool QuitRequested => quitRequested;

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Clears everything: objects, saved prefs, time, and loads the scene
        public static void Start(string scene)
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            coroutines.Clear();
            doomed.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            quitRequested = false;
            Load(scene);
            Frame(0);
        }

        // Takes an object built in a scene builder out of the scene: it is only instantiated
        public static GameObject Prefab(GameObject prefab)
        {
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true))
            {
                objects.Remove(t.gameObject);
            }
            return prefab;
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameLength)
            {
                Frame(FrameLength);
            }
        }

        // Runs frames of no length until what a call started, a scene load too, has started
        public static void Settle()
        {
            for (int i = 0; i < 3 && (i == 0 || Behaviours().Any(b => !b.started && Live(b))); i++)
            {
                Frame(0);
            }
        }

        public static void Frame(float seconds)
        {
            frame++;
            // Unity's deltaTime follows the real length of each frame; here every frame is exactly
            // FrameLength times timeScale, so "wait 1" runs 50 frames, each 0.01 s long at a time
            // scale of 0.5.
            Time.deltaTime = seconds * Time.timeScale;
            foreach (Behaviour b in Behaviours().Where(b => !b.started))
            {
                if (Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (Behaviour b in Behaviours().Where(b => b.started))
            {
                if (Live(b))
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.endOfFrame && c.frame < frame && (c.secondsLeft -= Time.deltaTime) <= 1e-4f)
                {
                    Resume(c);
                }
            }
            foreach (Coroutine c in coroutines.Where(c => c.endOfFrame).ToArray())
            {
                Resume(c);
            }
            foreach (Object obj in doomed.ToArray())
            {
                DestroyNow(obj);
            }
            doomed.Clear();
            if (sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
        }

        static void Load(string scene)
        {
            sceneToLoad = null;
            foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.kept).ToArray())
            {
                DestroyNow(go);
            }
            Console.WriteLine("scene: " + scene);
            loading = true;
            scenes[scene]();
            loading = false;
            foreach (GameObject go in objects.ToArray())
            {
                Awake(go);
            }
        }

        static Behaviour[] Behaviours()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Behaviour>()).ToArray();
        }

        static bool Live(Behaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Awake(GameObject go)
        {
            if (!go.activeInHierarchy || loading || !objects.Contains(go))
            {
                return;
            }
            foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        // Calls a life cycle method such as Start, private ones too; each type's lookup is kept
        internal static void Send(Behaviour b, string message)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo method))
            {
                for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                }
                messages[(b.GetType(), message)] = method;
            }
            method?.Invoke(b, null);
        }

        internal static void ActiveChanged(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                if (go.activeInHierarchy)
                {
                    Awake(t.gameObject);
                }
                else if (t.gameObject.active)
                {
                    foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().Where(b => b.enabled))
                    {
                        Send(b, "OnDisable");
                    }
                }
            }
        }

        // Registers an instantiated copy, points its references inside the copy at the copies, and wakes it
        internal static void Adopt(GameObject copy, Dictionary<Object, Object> copies)
        {
            objects.AddRange(copies.Values.OfType<GameObject>());
            foreach (Component c in copies.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
            foreach (Transform t in copy.GetComponentsInChildren<Transform>(true))
            {
                Awake(t.gameObject);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToArray())
                {
                    DestroyNow(c);
                }
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Send(b, "OnDisable");
                }
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        // A coroutine ends with its behaviour or when its object is deactivated
        static void Resume(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.frame = frame;
            c.secondsLeft = c.routine.Current is WaitForSeconds wait ? wait.seconds : 0;
            c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
        }
    }
}
