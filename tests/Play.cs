using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, like the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh scene of the example's for each test, driven with its commands; what it prints is kept.
/// </summary>
static class Play
{
    static StringWriter printed;

    static Play()
    {
        string folder = Path.Combine(Path.GetTempPath(), "train-game-tests");
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
    }

    public static GameManager Manager { get { return GameManager.Instance; } }

    /// <summary>
    /// Destroys the last scene, empties the saved values, saves what the test gives,
    /// then builds the scene.
    /// </summary>
    public static void Fresh(Action saved = null)
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        Player.CurrentSpeed = Player.Requiredspeed = 0;
        Player.IsChangeLine = false;
        saved?.Invoke();
        printed = new StringWriter();
        Console.SetOut(printed);
        Scene.Build();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    public static string Printed()
    {
        string text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    /// <summary>
    /// Stops at the station of the level, at speed 0.
    /// </summary>
    public static void Win(int level)
    {
        Do("click Btn_Start", "exit Destination" + level, "hit StopPoint" + level);
    }
}
