// Stand-in for the Unity engine's runtime services (UnityEngine): time, saved values, scene loading,
// input and resources; only the members the game's scripts use. Scenes are built by the host (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>Saved values; they last for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum RuntimePlatform { OSXEditor, LinuxPlayer }

    public static class Application
    {
        private static readonly List<string> levels = new List<string>();

        /// <summary>The scene last asked for, which the host then builds.</summary>
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel => levels.IndexOf(loadedLevelName);
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>Unloads the current scene's objects and records the scene asked for.</summary>
        public static void LoadLevel(string name)
        {
            if (!levels.Contains(name))
                levels.Add(name);
            loadedLevelName = name;
            Host.Unload();
        }

        public static void LoadLevel(int index) { LoadLevel(levels[index]); }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void Quit() { Console.WriteLine("Application.Quit"); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
    }

    public static class Resources
    {
        /// <summary>The asset of that path under a Resources folder beside the build, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool shipped = Directory.Exists(folder) && Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
                .Any(file => Path.ChangeExtension(Path.GetRelativePath(folder, file), null).Replace('\\', '/') == path);
            return shipped ? new GameObject(Path.GetFileName(path), false) : null;
        }
    }
}
