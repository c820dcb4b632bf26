// Stand-in for UnityEngine's platform services: Time, Input, Cursor, Application, Debug, scenes
// (UnityEngine.SceneManagement), Resources, LayerMask, JsonUtility and WWW. Plain C# written from
// Unity's documented behaviour; the host sets what a device or the editor would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
        internal static void Advance() { time += deltaTime; realtimeSinceStartup += Engine.FrameTime; frameCount++; }
        internal static void Reset() { timeScale = 1; time = realtimeSinceStartup = 0; frameCount = 0; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, LeftShift, LeftControl, LeftAlt,
        UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1, Mouse2,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    /// <summary>Keys and axes as the host sets them; a key goes down or up between two frames.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetKey(KeyCode key, bool pressed) { if (pressed) held.Add(key); else held.Remove(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        internal static void Reset() { held.Clear(); before.Clear(); down.Clear(); up.Clear(); axes.Clear(); }
        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            down.UnionWith(held.Except(before));
            up.UnionWith(before.Except(held));
            before.Clear(); before.UnionWith(held);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetButtonDown(string buttonName) { return buttonName == "Jump" && GetKeyDown(KeyCode.Space); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
    }

    public enum CursorLockMode { None, Locked }
    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public enum SystemLanguage { English, Russian, German, French, Spanish, Dutch, Italian, Portuguese, Polish, Ukrainian, Chinese, Japanese, Unknown }

    public static class Application
    {
        static string dataPath;
        /// <summary>A folder of the user's; the host and tests may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get { return dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SalvationFromDreams"); }
            set { dataPath = value; }
        }
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "ru": return SystemLanguage.Russian;
                    case "de": return SystemLanguage.German;
                    case "fr": return SystemLanguage.French;
                    case "es": return SystemLanguage.Spanish;
                    case "nl": return SystemLanguage.Dutch;
                    case "it": return SystemLanguage.Italian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "pl": return SystemLanguage.Polish;
                    case "uk": return SystemLanguage.Ukrainian;
                    case "zh": return SystemLanguage.Chinese;
                    case "ja": return SystemLanguage.Japanese;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
        /// <summary>Set by Quit; the host ends when it sees it.</summary>
        public static bool quitRequested;
        /// <summary>Where OpenURL hands the address: the host prints it.</summary>
        public static Action<string> urlOpened;
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); urlOpened?.Invoke(url); }
    }

    /// <summary>Debug.Log and print append to Player.log in persistentDataPath.</summary>
    public static class Debug
    {
        public static void Log(object message) { Write(message?.ToString()); }
        public static void LogException(Exception exception) { Write(exception.ToString()); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        static void Write(string text)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.AppendAllText(Path.Combine(Application.persistentDataPath, "Player.log"), text + Environment.NewLine);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        /// <summary>The host registers what the project kept under a Resources folder; a GameObject becomes a prefab.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go) Engine.MakePrefab(go);
            loaded[path] = asset;
        }
        internal static void Reset() { loaded.Clear(); }
        public static T Load<T>(string path) where T : Object { return loaded.TryGetValue(path, out Object o) ? o as T : null; }
    }

    public struct LayerMask
    {
        static readonly string[] names = new string[32];
        public int value;
        /// <summary>The layer table of the project's settings, filled by the host.</summary>
        public static void SetLayerName(int layer, string name) { names[layer] = name; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    /// <summary>Public fields to and from JSON; malformed JSON throws ArgumentException.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    /// <summary>
    /// A real HTTP GET. The address in the code is not contacted: its path goes to the host and port in
    /// the environment variable WWW_HOST (default 127.0.0.1:9, this machine). With nothing listening
    /// there, error is set.
    /// </summary>
    public class WWW : CustomYieldInstruction
    {
        readonly Task<string> request;
        public WWW(string url)
        {
            Uri given = new Uri(url);
            string host = Environment.GetEnvironmentVariable("WWW_HOST") ?? "127.0.0.1:9";
            request = Fetch("http://" + host + given.PathAndQuery);
        }
        static async Task<string> Fetch(string url)
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
            using (HttpResponseMessage response = await client.GetAsync(url))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }
        public bool isDone { get { return request.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return request.IsCompleted && !request.IsCompletedSuccessfully ? request.Exception?.GetBaseException().Message ?? "cancelled" : null; } }
    }
}

// ADSmanager names this namespace in a using directive and uses nothing from it.
namespace UnityEngine.Networking { internal static class Namespace { } }

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get { return Engine.SceneCount; } }
        public static Scene GetActiveScene() { return Engine.Active; }
        /// <summary>The swap happens at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
    }
}
