using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does and clicks as a player would.</summary>
static class Game
{
    public static readonly string Www = Path.Combine(Repo(), "stubs", "www");

    static string Repo()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "www"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>Resets the engine, saves the given values, then loads "Loading" and runs into the main menu.</summary>
    public static void Start(Action save = null, string www = null)
    {
        Engine.Reset();
        typeof(VideoRewardDataBaseManager).GetField("instanceFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Environment.SetEnvironmentVariable("WWW_ROOT", www ?? Www);
        Environment.SetEnvironmentVariable("PLAYERPREFS", null);
        save?.Invoke();
        Scenes.Register();
        Engine.LoadScene("Loading");
        Engine.RunSeconds(2);
    }

    /// <summary>Starts, then plays into Mission1 with the free gun.</summary>
    public static void StartMission(Action save = null)
    {
        Start(save);
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0",
            "Character_Selection_Screen.SelectCharacter1", "wait 1");
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    public static bool Active(string name) { return GameObject.Find(name) != null; }

    public static string Text(string name)
    {
        GameObject go = GameObject.Find(name);
        return go.GetComponent<TextMeshProUGUI>()?.text ?? go.GetComponent<UnityEngine.UI.Text>().text;
    }

    public static bool Logged(string line) { return Debug.History.Any(l => l.Contains(line)); }
}
