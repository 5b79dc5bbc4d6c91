// Stand-in for the Unity engine API (UnityEngine): Input, Time, Screen, Application, SystemInfo, Debug and the scene manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2, Menu = 319
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly bool[] mouseDown = new bool[3];
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;
        public static bool anyKeyDown => down.Count > 0 || mouseDown[0] || mouseDown[1] || mouseDown[2];
        public static bool multiTouchEnabled { get; set; }
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => down.Contains(key) || held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && mouseDown[button];
        public static bool GetMouseButton(int button) => GetMouseButtonDown(button);
        public static bool GetMouseButtonUp(int button) => false;

        public static void PressKey(KeyCode key) => down.Add(key);
        public static void PressMouse(Vector3 position) { mousePosition = position; mouseDown[0] = true; }
        internal static void EndFrame() { down.Clear(); Array.Clear(mouseDown, 0, 3); }
    }

    public static class Time
    {
        internal static double timeD, timeSinceLevelLoadD, realtimeD;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float time => (float)timeD;
        public static double timeAsDouble => timeD;
        public static float timeSinceLevelLoad => (float)timeSinceLevelLoadD;
        public static float unscaledTime => (float)realtimeD;
        public static float realtimeSinceStartup => (float)realtimeD;
        internal static double realtimeAsDouble => realtimeD;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            timeD += deltaTime;
            timeSinceLevelLoadD += deltaTime;
            realtimeD += dt;
            frameCount++;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static bool fullScreen { get; set; } = true;
        public static float dpi => 420f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian = 18, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => "jar:file://" + dataPath + "!/assets";
        public static string persistentDataPath
        {
            get { var p = Path.Combine(PlayerPrefs.HomeDir(), ".idlegame", "data"); Directory.CreateDirectory(p); return p; }
        }
        public static string version
        {
            get { var v = Assembly.GetEntryAssembly()?.GetName().Version; return v == null ? "1.0.0" : v.Major + "." + v.Minor + "." + Math.Max(0, v.Build); }
        }
        public static string identifier => "com.zaltato.idlespacerace";
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static bool isMobilePlatform => true;
        public static bool isPlaying => true;
        public static bool isFocused { get; set; } = true;
        public static bool runInBackground { get; set; }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static List<string> OpenedUrls { get; } = new List<string>();
        public static bool QuitRequested { get; private set; }
        public static void OpenURL(string url) { OpenedUrls.Add(url); Console.WriteLine("[OpenURL] " + url); }
        public static void Quit() { QuitRequested = true; Console.WriteLine("[Application] Quit"); }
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
        public static string deviceModel => "StandIn Device";
        public static string deviceName => Environment.MachineName;
        public static string operatingSystem => "Android OS 10 / API-29 (stand-in)";
        public static int systemMemorySize => 4096;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
        public static void Assert(bool condition, object message = null) { if (!condition) LogError("Assertion failed: " + message); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c = default) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => true;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "main_scene", buildIndex = 0 };
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Load(sceneName, -1);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Load(sceneName, -1);
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex.ToString(), sceneBuildIndex);
        static void Load(string name, int index)
        {
            active = new Scene { name = name, buildIndex = index };
            if (EngineHost.SceneLoadRequested != null) EngineHost.SceneLoadRequested(name);
            else Console.WriteLine("[SceneManager] LoadScene " + name);
        }
    }
}
