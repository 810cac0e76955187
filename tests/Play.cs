using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh for each test, as a new player would, and drives it through the host.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.values.Clear();
        Time.timeScale = 1;
        Input.acceleration = Vector3.zero;
        Input.held.Clear();
        foreach (string axis in new[] { "Horizontal", "Vertical" })
            foreach (string stick in new[] { "Joystick", "cam" }) TouchControlsKit.InputManager.SetAxis(stick, axis, 0);
        MainMenu.levelNumber = 0;
        MainMenu.endless = false;
        General.nextbool = false;
        Host.Start();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Do(line);
    }

    // What the lines print, as a player would read it.
    protected static string Output(params string[] lines)
    {
        var writer = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(writer);
        try { Do(lines); }
        finally { Console.SetOut(console); }
        return writer.ToString();
    }

    protected static T Get<T>(string member) => (T)Host.Get(member);
    protected static GameObject Find(string name) => Engine.objects.LastOrDefault(o => o.name == name);
    protected static bool Shown(string name) => Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
    protected static int Count(string name) => Engine.objects.Count(o => o.name == name);
    protected static int Coins => PlayerPrefs.GetInt("totalcoins");
}
