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

    /// <summary>
    /// Presses the button as a user can: it must be on screen and on.
    /// </summary>
    public static void Click(string path)
    {
        GameObject go = Program.Find(path);
        Assert.True(go && go.activeInHierarchy && go.GetComponent<UnityEngine.UI.Button>().interactable, path + " can't be pressed");
        Program.Command("click " + path);
    }

    public static void Tab(TabEnum tab)
    {
        Click("Tab_Handler/arr_tabButtons_" + (int)tab);
    }

    /// <summary>
    /// What the action prints.
    /// </summary>
    public static string Output(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return output.ToString();
    }

    public static GameData Data => DataManager.Instance.GetGameData();
}
