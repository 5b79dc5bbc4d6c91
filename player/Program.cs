// The start: builds the scene, runs frames at 30 a second and takes typed commands, printing
// what changed on screen after each.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds per frame; every EngineHost.Frame call here advances the game by this step, so 30
    /// frames make one second.
    /// </summary>
    public static readonly float FRAME = 1f / 30f;

    /// <summary>
    /// The screen as last printed or shown, keyed by object path; PrintChanges compares against it
    /// and then replaces it.
    /// </summary>
    static Dictionary<string, string> p_screen = new Dictionary<string, string>();

    /// <summary>
    /// In the background no frames run.
    /// </summary>
    static bool b_paused = false;

    /// <summary>
    /// "-screen-width N" and "-screen-height N" set the resolution, and any other argument becomes
    /// the scene name, so the last such argument wins; a value that is not a number makes int.Parse
    /// throw.
    /// </summary>
    public static int Main(string[] args)
    {
        string scene = "main";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "-screen-width" && i + 1 < args.Length)
            {
                Screen.SetResolution(int.Parse(args[++i]), Screen.height, true);
            }
            else if (args[i] == "-screen-height" && i + 1 < args.Length)
            {
                Screen.SetResolution(Screen.width, int.Parse(args[++i]), true);
            }
            else
            {
                scene = args[i];
            }
        }

        string requested = null;
        // When game code asks for a scene load, only the name is recorded here; the reload happens
        // in the loop after the command finishes, not inside the frame that asked.
        EngineHost.SceneLoadRequested = name => requested = name;
        Scene.Load(scene);
        // One frame after waking, so the first snapshot holds what the scene shows after its first
        // update.
        Run(1);
        // This is the baseline, so the first command prints only what it changed.
        p_screen = Snapshot();

        string line;
        // Input stops at end of stream or at "quit"; both fall through to the quit broadcast and
        // save below.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                continue;
            }
            if (line == "quit")
            {
                break;
            }
            // An unknown command prints the list and skips both the reload check and the print of
            // changes.
            if (!Command(line))
            {
                Console.WriteLine("commands: show, click PATH, tap PATH, key escape, wait SECONDS, pause, resume, quit");
                continue;
            }
            if (requested != null)
            {
                Console.WriteLine("[scene] loading again (" + requested + ")");
                requested = null;
                // The scene is rebuilt under the start name and given one frame, as at startup;
                // what differs from the baseline then shows in the change print below.
                Scene.Load(scene);
                Run(1);
            }
            if (line == "show")
            {
                // "show" prints the whole screen and makes it the new baseline.
                p_screen = Snapshot();
                foreach (KeyValuePair<string, string> entry in p_screen)
                {
                    Console.WriteLine(entry.Key + ": " + entry.Value);
                }
            }
            else
            {
                PrintChanges();
            }
        }
        // Game code gets its quit message before PlayerPrefs are written, so anything it stores
        // there on quit is saved.
        EngineHost.Broadcast("OnApplicationQuit");
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>
    /// One typed command; false when it is not known.
    /// </summary>
    public static bool Command(string line)
    {
        // Splitting into at most two parts keeps any spaces inside the argument, so a path may
        // contain them.
        string[] parts = line.Split(new char[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "show":
                return true;
            case "click":
                return Click(arg);
            case "tap":
                GameObject target = Find(arg);
                if (target)
                {
                    // The press lands at the object's transform position, and one frame lets the
                    // game read the input.
                    Input.PressMouse(target.transform.position);
                    Run(1);
                }
                // A missing target still counts as a known command, since Find has already printed
                // the miss.
                return true;
            case "key":
                if (arg == "escape")
                {
                    Input.PressKey(KeyCode.Escape);
                    Run(1);
                    return true;
                }
                // Escape is the only key; any other key shows the command list.
                return false;
            case "wait":
                double seconds;
                if (!double.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                {
                    return false;
                }
                // While paused, wait lets wall-clock time pass without frames, so timers that read
                // the clock see the gap when play resumes. Only wait checks b_paused; click, tap
                // and key still run frames.
                if (b_paused)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(seconds));
                }
                else
                {
                    Wait(seconds);
                }
                return true;
            case "pause":
                b_paused = true;
                // Focus is lost before pausing, and on resume the order is reversed; resume also
                // runs one frame.
                EngineHost.Broadcast("OnApplicationFocus", false);
                EngineHost.Broadcast("OnApplicationPause", true);
                return true;
            case "resume":
                b_paused = false;
                EngineHost.Broadcast("OnApplicationPause", false);
                EngineHost.Broadcast("OnApplicationFocus", true);
                Run(1);
                return true;
        }
        return false;
    }

    static bool Click(string path)
    {
        GameObject go = Find(path);
        // As with tap, Find reports a missing object and the command still counts as known.
        if (!go)
        {
            return true;
        }
        Button button = go.GetComponent<Button>();
        // A button can be pressed only if it exists, is active along with all its parents, and is
        // interactable.
        if (button == null || !go.activeInHierarchy || !button.interactable)
        {
            Console.WriteLine("[player] " + path + " can't be pressed now");
            return true;
        }
        button.onClick.Invoke();
        // the frames a popup it opens needs to show
        Run(3);
        return true;
    }

    /// <summary>
    /// The object at a path of names; "name#2" is the second child of that name.
    /// </summary>
    public static GameObject Find(string path)
    {
        GameObject go = null;
        // Each call walks all objects and builds every candidate's path, so the cost grows with
        // the scene; the first match wins.
        foreach (GameObject candidate in EngineHost.Objects)
        {
            if (candidate && PathOf(candidate) == path)
            {
                go = candidate;
                break;
            }
        }
        if (!go)
        {
            Console.WriteLine("[player] no object " + path);
        }
        return go;
    }

    /// <summary>
    /// Frames at 30 a second, in step with the wall clock the game's timers read.
    /// </summary>
    public static void Wait(double seconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // The frame count is the seconds rounded to whole frames, never below one: 1 second gives
        // 30 frames, and 0.01 gives round(0.3) = 0, so 1.
        int frames = Math.Max(1, (int)Math.Round(seconds / FRAME));
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame(FRAME);
            // Frame i should end at (i + 1) * 33.3 ms on the stopwatch; if the first frame
            // finished at 5 ms, the loop sleeps the 28 ms left. A late frame is not made up, and
            // the next one starts at once.
            int ahead = (int)((i + 1) * FRAME * 1000 - watch.ElapsedMilliseconds);
            if (ahead > 0)
            {
                Thread.Sleep(ahead);
            }
        }
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame(FRAME);
        }
    }

    /// <summary>
    /// Every active text as its text, every active button as whether it can be pressed.
    /// </summary>
    public static string PathOf(GameObject go)
    {
        // A root object's path is just its name; any other object's path is its parent's path plus
        // its own name.
        string name = go.name;
        Transform parent = go.transform.parent;
        if (parent != null)
        {
            int same = 0;
            // Counts earlier siblings with the same name: the first keeps the bare name and the
            // one after it gets "#2", e.g. Canvas/tabB/Module0.
            for (int i = 0; i < parent.childCount && parent.GetChild(i) != go.transform; i++)
            {
                if (parent.GetChild(i).name == go.name)
                {
                    same++;
                }
            }
            name = PathOf(parent.gameObject) + "/" + (same > 0 ? go.name + "#" + (same + 1) : go.name);
        }
        return name;
    }

    public static Dictionary<string, string> Snapshot()
    {
        Dictionary<string, string> screen = new Dictionary<string, string>();
        foreach (GameObject go in EngineHost.Objects)
        {
            // Inactive objects and objects that test false are left out, so hiding a popup makes
            // its entries print as gone.
            if (!go || !go.activeInHierarchy)
            {
                continue;
            }
            TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                // Newlines become spaces so each entry prints on one line; an empty text is
                // skipped.
                screen[PathOf(go)] = text.text.Replace("\n", " ");
            }
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                // A button gets its own key with a " [button]" suffix, so an object holding both a
                // text and a button gives two entries.
                screen[PathOf(go) + " [button]"] = button.interactable ? "can be pressed" : "off";
            }
        }
        // The layout: what SetAspectRatio, CanvasSetStartPosition and BGScroller set
        GameObject canvas = EngineHost.Find("Canvas");
        if (canvas)
        {
            List<RectTransform> rects = new List<RectTransform>() { EngineHost.Find("Canvas/MainPanel").GetComponent<RectTransform>() };
            // Every public RectTransform field of SetAspectRatio that is set and active is added,
            // so the tab panels and displays wired in Scene are reported along with MainPanel.
            foreach (System.Reflection.FieldInfo field in typeof(SetAspectRatio).GetFields())
            {
                if (field.GetValue(canvas.GetComponent<SetAspectRatio>()) is RectTransform rect && rect && rect.gameObject.activeInHierarchy)
                {
                    rects.Add(rect);
                }
            }
            foreach (RectTransform rect in rects)
            {
                screen[PathOf(rect.gameObject) + " [layout]"] = "offsetMin " + Vec(rect.offsetMin) + " offsetMax " + Vec(rect.offsetMax) + " size " + Vec(rect.sizeDelta);
            }
            screen["Canvas [scaler]"] = "match " + canvas.GetComponent<CanvasScaler>().matchWidthOrHeight;
            screen["BGScroller [tile]"] = EngineHost.Find("BGScroller").GetComponent<BGScroller>().tileSizeZ.ToString();
        }
        return screen;
    }

    static string Vec(Vector2 v)
    {
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}, {1})", v.x, v.y);
    }

    static void PrintChanges()
    {
        Dictionary<string, string> now = Snapshot();
        foreach (KeyValuePair<string, string> entry in now)
        {
            string before;
            // New keys and changed values print; keys now missing print as gone.
            if (!p_screen.TryGetValue(entry.Key, out before) || before != entry.Value)
            {
                Console.WriteLine(entry.Key + ": " + entry.Value);
            }
        }
        foreach (string key in p_screen.Keys)
        {
            if (!now.ContainsKey(key))
            {
                Console.WriteLine(key + ": (gone)");
            }
        }
        p_screen = now;
    }
}
