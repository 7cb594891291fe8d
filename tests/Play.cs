using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine stand-in is one static world, so the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as a user does, through the player, in a new data folder.</summary>
static class Play
{
    public static StringWriter Log;
    public static string Folder;

    public static void Start(string folder = null)
    {
        Folder = folder ?? Path.Combine(Path.GetTempPath(), "zhiban-" + Guid.NewGuid().ToString("N"));
        Log = new StringWriter();
        Console.SetOut(Log);
        Program.Start(Folder);
    }

    /// <summary>A launch that ticks the agree toggle and waits for the calendar.</summary>
    public static void ToCalendar(string folder = null)
    {
        Start(folder);
        Run("check toggle on", "wait 7.5");
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    public static CreateDBScript Db
    {
        get { return GameObject.Find("EventSystem").GetComponent<CreateDBScript>(); }
    }

    public static GameObject[] All(string name)
    {
        return Engine.Scene().Where(go => go.name == name).ToArray();
    }

    public static string Text(string name, int n = 0)
    {
        return All(name)[n].GetComponentInChildren<Text>().text;
    }
}
