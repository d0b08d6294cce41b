// Stand-in for the Unity engine's services: Time, Screen, Input, Application, PlayerPrefs,
// Resources, QualitySettings, Cursor, Debug, scene loading, yield instructions and WWW. Only what
// the game's scripts call. The game's image server is not here: WWW gives a blank texture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        /// <summary>Scaled seconds of the running frame (of the fixed step inside FixedUpdate).</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled seconds since the start.</summary>
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool down, up;

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void EndFrame() { down = up = false; }

        internal static void Reset()
        {
            axes.Clear();
            down = up = false;
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The folder named by PERSISTENT_DATA_PATH, else ./persistentData.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.CurrentDirectory, "persistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static bool isEditor { get { return false; } }
        /// <summary>The start and the tests may set it.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>Kept in memory; Save writes them to PlayerPrefs.txt under persistentDataPath, where they are read from at first use.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                    {
                        string v = Uri.UnescapeDataString(p[2]);
                        values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                + Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
        }

        internal static void Forget() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return Values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
    }

    /// <summary>Loads by name from the Resources folder beside the program; a name that is not there gives null.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path) : null;
            asset = file != null && Path.GetExtension(file) == ".guiskin" ? new GUISkin { name = path } : null;
            loaded[path] = asset;
            return asset;
        }

        internal static void Forget() { loaded.Clear(); }
    }

    public static class QualitySettings
    {
        /// <summary>Nothing is rendered here, so the level changes nothing.</summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Log("Debug.Log: " + message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        /// <summary>Counted in scaled time.</summary>
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int frames;
        public bool isDone { get; internal set; }
        /// <summary>Up to 0.9 while loading, 1 once the scene is there.</summary>
        public float progress { get; internal set; }
    }

    /// <summary>Nothing goes to the network here: the download is at once done, with a blank texture (and a test's error, if set).</summary>
    public class WWW : YieldInstruction
    {
        /// <summary>For tests only: the fetches fail with this error, as offline or on a server error.</summary>
        public static string failWith;

        public WWW(string url)
        {
            texture = new Texture2D(512, 512) { name = "blank placeholder for " + url };
            error = failWith;
            EngineHost.Log("WWW: " + url + " not fetched (no network here), blank placeholder texture" + (error == null ? "" : ", error: " + error));
        }

        public Texture2D texture { get; }
        public string error { get; }
        public bool isDone { get { return true; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { EngineHost.LoadSceneAtEndOfFrame(sceneName); }

        /// <summary>Progress grows over about a second of frames; null for a scene that is not there.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineHost.LoadSceneAsync(sceneName); }
    }
}
