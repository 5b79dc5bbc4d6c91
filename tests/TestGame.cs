using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the way the player does, on a save of its own.
/// </summary>
public static class TestGame
{
    /// <summary>
    /// A new empty save: PlayerPrefs are kept under a fresh $HOME.
    /// </summary>
    public static void NewSave()
    {
        string home = Path.Combine(Path.GetTempPath(), "idlegame-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        Environment.SetEnvironmentVariable("HOME", home);
        PlayerPrefs.Reload();
    }

    public static void Start()
    {
        Scene.Load("main");
        Program.Run(2);
    }

    public static void NewGame()
    {
        NewSave();
        Start();
    }

    public static void Restart()
    {
        EngineHost.Broadcast("OnApplicationQuit");
        Start();
    }

    public static T Get<T>(string path) where T : Component
    {
        return Program.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<TMPro.TextMeshProUGUI>(path).text;
    }

    public static void Click(string path)
    {
        Assert.True(Program.Command("click " + path));
    }

    public static GameData Data => DataManager.Instance.GetGameData();
}
