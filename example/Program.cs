// The host: builds the scenes, runs the frames and takes typed commands for what a player's touches would do.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StandInEngine;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Stays loaded for the whole run and holds no state: each typed line goes through Execute, which
/// turns it into calls on the scene's objects.
/// </summary>
public static class Program
{
    /// <summary>
    /// Reads one command per line until the engine reports that a quit was asked for or input ends,
    /// when ReadLine gives null.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// Registers the scene builders before the engine loads "Main", because the engine looks a
    /// scene up by name when it loads it.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.Start("Main");
    }

    public static void Execute(string line)
    {
        // Splits the line at whitespace, but a quoted run becomes one word without its quotes:
        // select "Level 1" gives ["select", "Level 1"], and "" gives an empty word.
        string[] w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        try
        {
            // A blank line has no words, so FirstOrDefault gives null and nothing runs; a missing
            // argument such as w[2] throws an index error, which the catch below prints.
            switch (w.FirstOrDefault())
            {
                case null:
                    break;
                case "select":
                    EventSystem.current.SetSelectedGameObject(Find(w[1]));
                    Console.WriteLine("selected " + w[1]);
                    break;
                case "call":
                    Call(Find(w[1]), w[2], w.Skip(3).ToArray());
                    // Runs frames of no length, so that Start of anything the call switched on,
                    // and a scene load it asked for, happen before the next command.
                    Engine.Settle();
                    break;
                case "move":
                    Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                    Console.WriteLine("moved " + w[1] + " to " + Find(w[1]).transform.position);
                    break;
                case "wait":
                    Engine.Run(Number(w[1]));
                    Console.WriteLine("waited " + w[1] + " s; time scale " + Time.timeScale);
                    break;
                case "show":
                    Show(Find(w[1]), "");
                    break;
                case "pref":
                    // The string value is tried first; where that gives null, the int value is
                    // printed.
                    Console.WriteLine(w[1] + " = " + (PlayerPrefs.HasKey(w[1]) ? PlayerPrefs.GetString(w[1], null) ?? PlayerPrefs.GetInt(w[1]).ToString() : "(not saved)"));
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("unknown command: " + w[0] + " (select, call, move, wait, show, pref, quit)");
                    break;
            }
        }
        catch (Exception e)
        {
            // Methods run through reflection throw TargetInvocationException, so the inner
            // exception's message is printed instead.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    // A name or a path such as "Enemy 1/Head"; active objects come first
    public static GameObject Find(string path)
    {
        // OrderBy keeps scene order among equals, so active objects come first and then the order
        // in which objects were made: "Level 3" finds the button on the active Page 1 and not the
        // one on the inactive Page 2, and "Enemy 1" finds the one in the active level.
        return Engine.Objects.OrderBy(go => !go.activeInHierarchy).FirstOrDefault(go => Matches(go.transform, path))
            ?? throw new ArgumentException("no object named " + path);
    }

    static bool Matches(Transform t, string path)
    {
        int slash = path.LastIndexOf('/');
        // Compares the last path segment with the name, then matches the rest of the path against
        // the parent. "Enemy 1/Head" has slash 7, so it checks "Head" here and then "Enemy 1" on
        // the parent. The path does not have to start at a root object.
        return t.gameObject.name == path.Substring(slash + 1)
            && (slash < 0 || (t.parent != null && Matches(t.parent, path.Substring(0, slash))));
    }

    static void Call(GameObject go, string method, string[] args)
    {
        // Tries the GameObject itself before its components, and calls only the first method found
        // whose name and parameter count both match.
        foreach (object target in go.GetComponents<Component>().Prepend<object>(go))
        {
            MethodInfo m = target.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (m != null)
            {
                // Each word is converted to its parameter's type, in order.
                m.Invoke(target, m.GetParameters().Select((p, i) => Argument(args[i], p.ParameterType)).ToArray());
                Console.WriteLine("called " + target.GetType().Name + "." + method);
                return;
            }
        }
        throw new ArgumentException("no method " + method + " with " + args.Length + " arguments on " + go.name);
    }

    // An object's name stands for its GameObject or Transform
    static object Argument(string arg, Type type)
    {
        if (type == typeof(GameObject))
        {
            return Find(arg);
        }
        // Other types go through Convert.ChangeType with the invariant culture, so "2" becomes an
        // int and "true" a bool. An enum parameter fails here, because ChangeType does not convert
        // strings to enums.
        return type == typeof(Transform) ? Find(arg).transform : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static float Number(string s)
    {
        // Invariant culture, so a dot is the decimal separator whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // The object and its children: activity, position, and each component's state and plain public fields
    static void Show(GameObject go, string indent)
    {
        Console.WriteLine(indent + go.name + (go.activeSelf ? " (active) at " : " (inactive) at ") + go.transform.position);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // GetFields() gives public fields, static ones too. Only value types and strings are
            // kept, so references to other objects are left out, and strings are quoted so that an
            // empty one shows as "".
            var fields = c.GetType().GetFields().Where(f => f.DeclaringType != typeof(UnityEngine.Object) && (f.FieldType.IsValueType || f.FieldType == typeof(string)))
                .Select(f => f.Name + "=" + (f.GetValue(c) is string s ? "\"" + s + "\"" : f.GetValue(c)));
            // Only Behaviours carry an enabled flag; other components print none.
            string state = c is Behaviour b ? (b.enabled ? " enabled" : " disabled") : "";
            Console.WriteLine(indent + "  " + c.GetType().Name + state + " " + string.Join(" ", fields));
        }
        // Children print below their parent, two more spaces in for each level.
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
