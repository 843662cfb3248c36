// Stand-in for UnityEngine (Unity is the host and is not here): time, logging, application and
// screen facts, input as the driver sets it, GUILayout buttons, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        private static float sTimeScale = 1f;

        /// <summary>The frame's time (1/60 s) times timeScale, fixed at the frame's start.</summary>
        public static float deltaTime => Engine.sDeltaTime;
        /// <summary>
        /// This gives the same value as deltaTime, with no smoothing, unlike Unity, which averages
        /// recent frame times.
        /// </summary>
        public static float smoothDeltaTime => Engine.sDeltaTime;

        public static float timeScale
        {
            get => sTimeScale;
            set => sTimeScale = Math.Max(0f, value);
        }
    }

    /// <summary>Writes to standard output and keeps every line in Engine.Log.</summary>
    public static class Debug
    {
        public static void Log(object message) => Engine.Write(Text(message));
        public static void LogWarning(object message) => Engine.Write("Warning: " + Text(message));
        public static void LogError(object message) => Engine.Write("Error: " + Text(message));

        public static void LogException(Exception exception)
        {
            LogError(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace);
        }

        private static string Text(object message) => message is null ? "Null" : message.ToString();
    }

    public static class Application
    {
        /// <summary>
        /// This is always false here, while Unity reports true when running on a mobile platform.
        /// </summary>
        public static bool isMobilePlatform => false;

        /// <summary>
        /// The folder named by GAME_DATA_DIR (default ./savedata), as a full path, created if
        /// missing; read at each call.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                string full = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "./savedata" : dir);
                Directory.CreateDirectory(full);
                return full;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 here; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public enum KeyCode
    {
        Z = 122
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>The mouse and keys as the driver (Engine.Click, Drag, Key) sets them for the current frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition => Engine.sInput.Position;
        /// <summary>
        /// Only button 0 is ever reported here; other buttons always give false, whereas Unity also
        /// tracks the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.sInput.Down;
        public static bool GetMouseButton(int button) => button == 0 && Engine.sInput.Held;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.sInput.Up;
        public static bool GetKeyDown(KeyCode key) => Engine.sInput.Keys.Contains(key);
        public static int touchCount => 0;

        /// <summary>"Mouse X" and "Mouse Y": the mouse's movement of this frame in pixels, times 0.1.</summary>
        public static float GetAxis(string axisName)
        {
            Vector3 delta = Engine.sInput.Position - Engine.sInput.Previous;
            // An axis name other than the two mouse axes gives 0 here, where Unity throws an
            // ArgumentException for an axis that is not set up.
            return (axisName == "Mouse X" ? delta.x : axisName == "Mouse Y" ? delta.y : 0f) * 0.1f;
        }

        /// <summary>There is no touch screen: the touch mirrors the mouse.</summary>
        public static Touch GetTouch(int index)
        {
            // The index is ignored, so any index gives this mouse touch even though touchCount is
            // 0; Unity throws for an index at or past touchCount.
            Engine.InputState input = Engine.sInput;
            Vector3 delta = input.Position - input.Previous;
            TouchPhase phase = input.Down ? TouchPhase.Began : input.Up ? TouchPhase.Ended : delta.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { position = input.Position, deltaPosition = delta, phase = phase };
        }
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        /// <summary>True during OnGUI of the frame after the driver pressed a GUI button with this label.</summary>
        public static bool Button(string text, params GUILayoutOption[] options) => Engine.sInGui && Engine.sInput.Gui == text;
        /// <summary>
        /// The width and height are ignored, because Button takes no account of layout options.
        /// </summary>
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
    }

    /// <summary>Kept in playerprefs.json under Application.persistentDataPath; every change is written.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> sValues;
        private static string sFile;

        private static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (sValues is null || sFile != file)
                {
                    sFile = file;
                    sValues = new Dictionary<string, object>();
                    if (File.Exists(file))
                    {
                        using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
                        foreach (JsonProperty kind in doc.RootElement.EnumerateObject())
                        {
                            foreach (JsonProperty p in kind.Value.EnumerateObject())
                            {
                                sValues[p.Name] = kind.Name == "ints" ? p.Value.GetInt32() : kind.Name == "floats" ? p.Value.GetSingle() : (object)p.Value.GetString();
                            }
                        }
                    }
                }
                return sValues;
            }
        }

        internal static void ClearCache() => sValues = null;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            Dictionary<string, object> values = Values;
            using MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
            {
                writer.WriteStartObject();
                foreach (string kind in new[] { "ints", "floats", "strings" })
                {
                    writer.WriteStartObject(kind);
                    foreach (KeyValuePair<string, object> pair in values)
                    {
                        if (pair.Value is int i && kind == "ints")
                        {
                            writer.WriteNumber(pair.Key, i);
                        }
                        else if (pair.Value is float f && kind == "floats")
                        {
                            writer.WriteNumber(pair.Key, f);
                        }
                        else if (pair.Value is string s && kind == "strings")
                        {
                            writer.WriteString(pair.Key, s);
                        }
                    }
                    writer.WriteEndObject();
                }
                writer.WriteEndObject();
            }
            File.WriteAllBytes(sFile, stream.ToArray());
        }
    }

    /// <summary>
    /// Loads from the Resources folder beside the program: ScriptableObjects and TextAssets from
    /// json (or txt) files, GameObjects and components from the prefabs the driver registered, and a
    /// blank placeholder for art (sprites, textures, materials, sounds), which is not here.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();

        private static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");
        internal static string Normalize(string path) => path.Replace('\\', '/').Trim('/');
        internal static void ClearCache() => sCache.Clear();
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static T[] LoadAll<T>(string path) where T : Object
        {
            path = Normalize(path);
            SortedSet<string> paths = new SortedSet<string>(StringComparer.Ordinal);
            if (typeof(GameObject) == typeof(T) || typeof(Component).IsAssignableFrom(typeof(T)))
            {
                foreach (string prefab in Engine.PrefabPaths)
                {
                    if (prefab == path || prefab.StartsWith(path + "/") || path.Length == 0)
                    {
                        paths.Add(prefab);
                    }
                }
            }
            else if (Directory.Exists(Path.Combine(Folder, path)))
            {
                foreach (string file in Directory.GetFiles(Path.Combine(Folder, path), "*.*", SearchOption.AllDirectories))
                {
                    if (file.EndsWith(".json") || file.EndsWith(".txt"))
                    {
                        string relative = Path.GetRelativePath(Folder, file).Replace('\\', '/');
                        paths.Add(relative.Substring(0, relative.LastIndexOf('.')));
                    }
                }
            }
            List<T> result = new List<T>();
            foreach (string p in paths)
            {
                if (Load(p, typeof(T)) is T loaded)
                {
                    result.Add(loaded);
                }
            }
            return result.ToArray();
        }

        internal static Object Load(string path, Type type)
        {
            path = Normalize(path);
            if (type == typeof(GameObject))
            {
                return Engine.Prefab(path);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return Engine.Prefab(path)?.GetComponent(type);
            }
            string key = path + "|" + type.FullName;
            if (sCache.TryGetValue(key, out Object cached))
            {
                return cached;
            }
            Object loaded;
            if (type == typeof(TextAsset) || typeof(ScriptableObject).IsAssignableFrom(type))
            {
                string file = Path.Combine(Folder, path + ".json");
                if (!File.Exists(file))
                {
                    file = Path.Combine(Folder, path + ".txt");
                }
                if (!File.Exists(file) || type.IsAbstract)
                {
                    return null;
                }
                string text = File.ReadAllText(file);
                if (type == typeof(TextAsset))
                {
                    loaded = new TextAsset(text);
                }
                else
                {
                    loaded = ScriptableObject.CreateInstance(type);
                    JsonUtility.FromJsonOverwrite(text, loaded);
                }
            }
            else
            {
                loaded = (Object)Activator.CreateInstance(type, true);
            }
            loaded.name = path.Substring(path.LastIndexOf('/') + 1);
            loaded.mResourcePath = path;
            sCache[key] = loaded;
            return loaded;
        }
    }
}
