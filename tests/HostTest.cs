using System;
using System.IO;
using StandInEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is global: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on Main, as the program does, and keeps what it prints
public abstract class HostTest
{
    protected readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        Console.SetOut(output);
        AppStore.paidProducts.Clear();
        Program.Start();
    }

    // What the host printed since the last look
    protected string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    protected static GameObject Find(string path)
    {
        return Program.Find(path);
    }

    protected static T Get<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }

    protected static bool Active(string path)
    {
        return Find(path).activeSelf;
    }

    protected static string Text(string path)
    {
        return Get<UnityEngine.UI.Text>(path).text;
    }

    // Loads a scene as the scripts do, after saving what a player would have saved before
    protected static void Load(string scene, int level = 1)
    {
        PlayerPrefs.SetInt("LevelNumber", level);
        SceneManager.LoadScene(scene);
        Engine.Settle();
    }
}
