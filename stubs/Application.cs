// Stand-in for the game engine's application, saved preferences and scene management: loads and
// unloads are queued and done by Engine at the end of the frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName => Engine.active?.name;

        public static void OpenURL(string url) => Engine.Out.WriteLine("[open] " + url);

        public static void Quit()
        {
            Engine.Out.WriteLine("[quit]");
            Engine.QuitRequested = true;
        }
    }

    // Kept as key=value lines in the file named by PLAYERPREFS, else playerprefs.txt in the
    // working folder; read at first use and written at each set.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var kv = line.Split('=');
                        if (kv.Length == 2 && int.TryParse(kv[1], out var v)) values[kv[0].Trim()] = v;
                    }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);

        public static void LoadScene(string name, LoadSceneMode mode) =>
            Engine.Later(() => Engine.Load(name, mode == LoadSceneMode.Additive));

        public static bool UnloadScene(string name)
        {
            Engine.Later(() => Engine.Unload(name));
            return true;
        }

        public static Scene GetActiveScene() =>
            new Scene { name = Engine.active?.name, buildIndex = Engine.active?.buildIndex ?? -1 };
    }
}
