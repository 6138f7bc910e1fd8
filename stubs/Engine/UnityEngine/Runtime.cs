// Stands in for Unity's runtime services: Time, Debug, Application, Screen, SystemInfo, Input, Random, PlayerPrefs, JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        public static ILogger unityLogger { get; } = new Logger();

        static void Write(string kind, object message)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine(kind + message);
        }

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("warning: ", message);
        public static void LogWarning(object message, Object context) => Write("warning: ", message);
        public static void LogError(object message) => Write("error: ", message);

        // Exceptions in game code are printed even while logging is off, as the player's log does.
        internal static void LogException(Exception e) => Console.Error.WriteLine("exception: " + e);
    }

    public static class Application
    {
        public static string streamingAssetsPath => Host.StreamingAssetsPath;
        public static string persistentDataPath => Host.PersistentDataPath;
        public static bool isEditor => false;
        public static void Quit() => Host.Quit = true;
    }

    public static class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed device model is returned, unlike Unity, which reports the real device.
        /// </summary>
        public static string deviceModel => "StandIn Phone";
        public static string deviceUniqueIdentifier => Device.DeviceId;
    }

    public enum KeyCode
    {
        None, Return, Escape, Space, UpArrow, DownArrow,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        /// <summary>The player presses a key: down this frame, up the next.</summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);

        public static void ResetInputAxes()
        {
            pressed.Clear();
            released.Clear();
        }

        internal static void EndFrame()
        {
            released.Clear();
            released.UnionWith(pressed);
            pressed.Clear();
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        /// <summary>
        /// The float range here never returns max, whereas Unity's float Range includes both min
        /// and max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Host.PersistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, JsonElement> Values()
        {
            if (values == null || loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                values = File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, JsonElement>();
            }
            return values;
        }

        static void Set(string key, object value)
        {
            // Each set writes the whole file at once, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or the application quits.
            Values()[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Host.PersistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }

        static bool TryGet(string key, JsonValueKind kind, out JsonElement value) =>
            Values().TryGetValue(key, out value) && value.ValueKind == kind;

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            TryGet(key, JsonValueKind.String, out JsonElement v) ? v.GetString() : defaultValue;
        public static int GetInt(string key, int defaultValue) =>
            TryGet(key, JsonValueKind.Number, out JsonElement v) && v.TryGetInt32(out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) =>
            TryGet(key, JsonValueKind.Number, out JsonElement v) ? v.GetSingle() : defaultValue;
    }

    public static class JsonUtility
    {
        // Unity's rules: public fields only, no properties.
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        // Only public fields survive here; Unity's JsonUtility also serializes
                        // private fields marked with SerializeField.
                        if (info.Kind != JsonTypeInfoKind.Object) return;
                        foreach (JsonPropertyInfo p in info.Properties.Where(p => !(p.AttributeProvider is System.Reflection.FieldInfo)).ToList())
                            info.Properties.Remove(p);
                    }
                }
            }
        };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }
}
