// Stand-in for the Unity engine API (UnityEngine): Input, Time, Screen, Application, SystemInfo, Debug and the scene manager.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly bool[] mouseDown = new bool[3];
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && mouseDown[button];

        public static void PressKey(KeyCode key) => down.Add(key);
        public static void PressMouse(Vector3 position) { mousePosition = position; mouseDown[0] = true; }
        internal static void EndFrame() { down.Clear(); Array.Clear(mouseDown, 0, 3); }
    }

    public static class Time
    {
        internal static double timeD, timeSinceLevelLoadD;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static double timeAsDouble => timeD;
        public static float timeSinceLevelLoad => (float)timeSinceLevelLoadD;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            timeD += deltaTime;
            timeSinceLevelLoadD += deltaTime;
            frameCount++;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
    }

    public static class Application
    {
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string version
        {
            get { var v = Assembly.GetEntryAssembly()?.GetName().Version; return v == null ? "1.0.0" : v.Major + "." + v.Minor + "." + Math.Max(0, v.Build); }
        }
        public static int targetFrameRate { get; set; } = -1;
        public static List<string> OpenedUrls { get; } = new List<string>();
        public static void OpenURL(string url) { OpenedUrls.Add(url); Console.WriteLine("[OpenURL] " + url); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                using var sha = SHA1.Create();
                var h = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(h).ToLowerInvariant();
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name)
        {
            if (EngineHost.SceneLoadRequested != null) EngineHost.SceneLoadRequested(name);
            else Console.WriteLine("[SceneManager] LoadScene " + name);
        }
    }
}
