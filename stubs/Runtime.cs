// Stand-ins for Unity's static services: Time, Input, Screen, Application, Debug, Resources,
// PlayerPrefs (kept in a file the host names), SceneManager, SystemInfo, LayerMask. Part of the
// plain stand-in engine in stubs/. Not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Escape }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get { return Engine.delta; } }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool held, pressed;
        public static Vector3 mousePosition { get; private set; }

        /// <summary>Host: a key goes down for the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }

        /// <summary>Host: the pointer (mouse button 0 / touch) is held or not, at a position in pixels.</summary>
        public static void SetPointer(bool hold, Vector2 position)
        {
            mousePosition = position;
            if (hold && !held) pressed = true;
            held = hold;
        }

        internal static void EndFrame() { down.Clear(); pressed = false; }

        internal static void Clear() { EndFrame(); held = false; mousePosition = Vector3.zero; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only button 0 can be held here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain fields the host can set, while Unity's are read-only and report the real
        /// window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The machine name is used here, not a per-device identifier as in Unity.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.CurrentScene; } }
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
        /// <summary>
        /// This only prints the address, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("Open URL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.Print("Error: " + message); }
        public static void LogException(Exception e) { Engine.Print("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim()); }
    }

    public static class LayerMask
    {
        public static readonly List<string> Layers = new List<string> { "Default" };
        public static int NameToLayer(string name) { return Layers.IndexOf(name); }
    }

    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset(string text) { content = text; }
        public string text { get { return content; } }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadAsset(path, null); }
        public static T Load<T>(string path) where T : Object { return (T)Engine.LoadAsset(path, typeof(T)); }
        public static T[] LoadAll<T>(string path) where T : Object { return Engine.LoadAllAssets(path, typeof(T)).ConvertAll(o => (T)o).ToArray(); }
    }

    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

        /// <summary>Host: where the saved values are kept; they are read from it now.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values = path != null && File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                : new Dictionary<string, JsonElement>();
        }

        static void Put(string key, object value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
            // Each set writes the whole file at once here, while Unity keeps changes in memory
            // until Save or quit.
            Save();
        }

        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Put(key, value); }
        public static void SetString(string key, string value) { Put(key, value); }
        public static int GetInt(string key, int defaultValue)
        {
            JsonElement v;
            return values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            JsonElement v;
            return values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.RequestScene(name); }
    }
}
