// Stand-in of the Unity engine: Application, Time (a simulated clock), Screen, Input (idle unless the
// host sets EngineHost's input state), Debug (to the console) and PlayerPrefs (a file under
// Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Engine calls here read and write state that EngineHost holds: the player's commands fill the
    /// input sets before each frame, a level load is queued for the next frame, and Quit only
    /// raises a flag that the frame loop checks. PlayerPrefs caches its values on first read and
    /// rewrites the whole file on each Set.
    /// </summary>
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public static void CaptureScreenshot(string filename)
        {
            // Only prints the file name; Unity would save a screenshot.
            Console.WriteLine("[Application] CaptureScreenshot " + filename);
        }

        /// <summary>At the start of the next frame EngineHost.LevelLoader creates the level; then isDone.</summary>
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            AsyncOperation operation = new AsyncOperation();
            EngineHost.RequestLevel(levelName, operation);
            return operation;
        }

        public static void OpenURL(string url)
        {
            // Only prints the URL; Unity would open it.
            Console.WriteLine("[Application] OpenURL " + url);
        }

        /// <summary>Ends the frame loop after the current frame.</summary>
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }

        public static string dataPath { get { return EngineHost.DataPath; } }
        /// <summary>
        /// Both paths give the same folder here, whereas Unity's dataPath is the game's data folder
        /// and persistentDataPath a separate writable one.
        /// </summary>
        public static string persistentDataPath { get { return EngineHost.DataPath; } }
        public static NetworkReachability internetReachability { get { return EngineHost.Reachability; } }
        public static string loadedLevelName { get { return EngineHost.s_loadedLevel; } }
        public static int targetFrameRate { get; set; } = -1;
    }

    /// <summary>Each frame advances by EngineHost.FrameSeconds of real time, times timeScale of game time.</summary>
    public static class Time
    {
        public static float deltaTime { get { return EngineHost.s_inFixedUpdate ? fixedDeltaTime : EngineHost.s_deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup { get { return (float)EngineHost.s_realtime; } }
        public static float time { get { return (float)(EngineHost.s_inFixedUpdate ? EngineHost.s_fixedTime : EngineHost.s_time); } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get { return EngineHost.FrameCount; } }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 480 by 800 size; Unity reports the real screen's size.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return EngineHost.KeysHeld.Contains(key) || EngineHost.KeysDownThisFrame.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.KeysDownThisFrame.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return EngineHost.MouseButtonsHeld.Contains(button) || EngineHost.MouseButtonsDownThisFrame.Contains(button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return EngineHost.MouseButtonsDownThisFrame.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return EngineHost.MouseButtonsUpThisFrame.Contains(button);
        }

        public static Vector3 acceleration { get { return EngineHost.Acceleration; } }
        public static Vector3 mousePosition { get { return EngineHost.MousePosition; } }
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55,
        B = 98, C = 99, I = 105, K = 107, N = 110, O = 111, S = 115, T = 116, U = 117, V = 118, Delete = 127,
        LeftShift = 304, LeftControl = 306
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("[Warning] " + (message == null ? "Null" : message.ToString()));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[Error] " + (message == null ? "Null" : message.ToString()));
        }

        /// <summary>Logs the exception and keeps it in EngineHost.Exceptions.</summary>
        public static void LogException(Exception exception)
        {
            EngineHost.Exceptions.Add(exception);
            Console.WriteLine("[Exception] " + exception);
        }

        /// <summary>
        /// Draws nothing here; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    /// <summary>
    /// Kept in persistentDataPath/playerprefs.json as {"key": {"type": "int"|"float"|"string", "value": ...}};
    /// read on first use, written on each Set.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        internal static void Forget()
        {
            s_values = null;
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
                        {
                            foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                            {
                                JsonElement value = p.Value.GetProperty("value");
                                switch (p.Value.GetProperty("type").GetString())
                                {
                                    case "int": s_values[p.Name] = value.GetInt32(); break;
                                    case "float": s_values[p.Name] = value.GetSingle(); break;
                                    default: s_values[p.Name] = value.GetString(); break;
                                }
                            }
                        }
                    }
                }
                return s_values;
            }
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            // The file is rewritten on every Set, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            using (FileStream file = File.Create(FilePath))
            using (Utf8JsonWriter w = new Utf8JsonWriter(file, new JsonWriterOptions { Indented = true }))
            {
                w.WriteStartObject();
                foreach (KeyValuePair<string, object> pair in s_values)
                {
                    w.WriteStartObject(pair.Key);
                    if (pair.Value is int i)
                    {
                        w.WriteString("type", "int");
                        w.WriteNumber("value", i);
                    }
                    else if (pair.Value is float f)
                    {
                        w.WriteString("type", "float");
                        w.WriteNumber("value", f);
                    }
                    else
                    {
                        w.WriteString("type", "string");
                        w.WriteString("value", (string)pair.Value);
                    }
                    w.WriteEndObject();
                }
                w.WriteEndObject();
            }
        }

        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? string.Empty);
        }
    }
}
