// Stand-in for the Unity engine (see README.md): time, input, saved preferences, the application,
// the screen, quality settings and the log.
// The host's part, not engine API: the Input setters (SetKey, SetAxisRaw, SetButton,
// SetMouseButton, SetTouches, mousePosition), Screen.resolutions, Application.platform,
// Application.quitCalled and Application.openedURL, and the file PlayerPrefs are kept in
// (the environment variable PLAYERPREFS_FILE, by default playerprefs.json in the user's local
// application data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Time.Advance is the clock the other classes read. Input's setters stamp a change with
    /// frameCount + 1, so a press set between frames reads as down only in the frame the next
    /// Advance starts, and GetKey keeps reporting it until release. PlayerPrefs loads its JSON
    /// store on first use and again whenever FilePath changes.
    /// </summary>
    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime;
        public static float timeScale = 1;
        public static int frameCount;

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = 0;
            timeScale = 1;
            frameCount = 0;
        }

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        None, Space, LeftShift, LeftAlt, RightAlt, UpArrow, DownArrow, LeftArrow, RightArrow, Return, Escape,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3,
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
        // What is held, and the frame in which it last changed.
        static readonly Dictionary<string, (bool held, int frame)> held = new Dictionary<string, (bool, int)>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;

        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }

        static void Set(string name, bool down)
        {
            if (Held(name) != down) held[name] = (down, Time.frameCount + 1);
        }

        static bool Held(string name) => held.TryGetValue(name, out var s) && s.held;
        static bool Changed(string name, bool to) => held.TryGetValue(name, out var s) && s.held == to && s.frame == Time.frameCount;
        static string Key(KeyCode k) => "key " + k.ToString().ToLowerInvariant();

        public static void SetKey(KeyCode key, bool down) => Set(Key(key), down);
        public static void SetButton(string button, bool down) => Set("button " + button, down);
        public static void SetMouseButton(int button, bool down) => Set("mouse " + button, down);
        public static void SetAxisRaw(string axis, float value) => axes[axis] = value;
        public static void SetTouches(params Touch[] t) => touches = t;

        public static bool GetKey(KeyCode key) => Held(Key(key));
        public static bool GetKeyDown(KeyCode key) => Changed(Key(key), true);
        /// <summary>
        /// Names are matched against lowercased KeyCode names, so "uparrow" works here but Unity's
        /// "up" and "left shift" do not. An unknown name gives false, where Unity throws.
        /// </summary>
        public static bool GetKeyDown(string name) => Changed("key " + name.ToLowerInvariant(), true);
        public static bool GetButtonDown(string button) => Changed("button " + button, true);
        public static bool GetMouseButtonUp(int button) => Changed("mouse " + button, false);
        /// <summary>
        /// An axis that was never set reads 0, where Unity throws for an axis that is not defined.
        /// </summary>
        public static float GetAxisRaw(string axis) => axes.TryGetValue(axis, out var v) ? v : 0;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int i) => touches[i];
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string loadedFrom;

        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string f && f != ""
            ? f : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.json");

        static Store Prefs
        {
            get
            {
                if (store == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    store = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(loadedFrom)) : new Store();
                }
                return store;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Prefs.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Prefs.strings.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// Unity writes prefs to disk on Save or on quit. Here every set and delete rewrites the
        /// whole file at once.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs.strings.Remove(key); Prefs.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Prefs.ints.Remove(key); Prefs.strings[key] = value; Save(); }
        public static bool HasKey(string key) => Prefs.ints.ContainsKey(key) || Prefs.strings.ContainsKey(key);
        public static void DeleteKey(string key) { Prefs.ints.Remove(key); Prefs.strings.Remove(key); Save(); }
        public static void DeleteAll() { Prefs.ints.Clear(); Prefs.strings.Clear(); Save(); }
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXEditor, LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool quitCalled;
        public static string openedURL;

        internal static void Reset()
        {
            loadedLevelName = "";
            platform = RuntimePlatform.LinuxPlayer;
            quitCalled = false;
            openedURL = null;
        }

        public static void LoadLevel(string name)
        {
            Debug.Log("LoadLevel " + name);
            loadedLevelName = name;
            Engine.Load(name);
        }

        public static void Quit() => quitCalled = true;

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURL = url;
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;
        public static Resolution[] resolutions;

        internal static void Reset()
        {
            width = 1280;
            height = 800;
            fullScreen = false;
            resolutions = new[] { new Resolution { width = 1280, height = 800 } };
        }

        static Screen() => Reset();

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
        static int level;
        internal static void Reset() { antiAliasing = 0; level = 0; }
        /// <summary>
        /// applyExpensiveChanges is ignored, and antiAliasing does not follow the chosen level as
        /// it does in Unity.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Gizmos
    {
        // Editor only: draws nothing here.
        public static void DrawIcon(Vector3 center, string name) { }
    }
}
