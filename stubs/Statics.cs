// Stand-in for the Unity engine's static services (time, input, screen, quality, application, GUI,
// PlayerPrefs), driven by the host. Not the engine; see ENGINE.md and the README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { None = 0, Space = 32, Escape = 27, F2 = 283 }
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly bool[] buttons = new bool[3];
        internal static bool reset;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// An axis that was never set reads 0 here, unlike Unity, which throws an ArgumentException
        /// for an axis not set up in the input manager.
        /// </summary>
        public static float GetAxis(string name) => !reset && axes.TryGetValue(name, out float v) ? v : 0f;
        public static bool GetKeyDown(KeyCode key) => !reset && keysDown.Contains(key);
        public static bool GetMouseButton(int button) => !reset && buttons[button];
        // Axes and keys read as released until the end of the frame.
        public static void ResetInputAxes() => reset = true;
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static bool fullScreen, lockCursor;
        public static Resolution[] resolutions = {
            new Resolution { width = 640, height = 480, refreshRate = 60 },
            new Resolution { width = 800, height = 600, refreshRate = 60 },
            new Resolution { width = 1024, height = 768, refreshRate = 60 },
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size takes effect at once here, whereas Unity switches resolution only when
            // the current frame has finished.
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 3;
        public static int vSyncCount;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
        /// <summary>
        /// applyExpensiveChanges is ignored here, while Unity uses it to decide whether expensive
        /// changes such as anti-aliasing are applied at once.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
    }

    public enum CursorMode { Auto, ForceSoftware }
    public static class Cursor
    {
        public static Texture2D current { get; private set; }
        /// <summary>
        /// Only the texture is kept; the hotspot and mode are ignored, whereas Unity uses the
        /// hotspot as the cursor's click point.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) => current = texture;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Host.PendingLevel = (index, index >= 0 && index < Host.Levels.Count ? Host.Levels[index] : null);
        public static void LoadLevel(string name) => Host.PendingLevel = (Host.Levels.IndexOf(name), name);
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor = Color.grey;
        public static float fogDensity = 0.01f, fogStartDistance = 0f, fogEndDistance = 300f;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log.Add(message?.ToString());
    }

    public static class PlayerPrefs
    {
        internal static string file;
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        internal static void Open(string path)
        {
            file = path;
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
        }
        static void Set(string key, object value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
            // Every set rewrites the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or a normal quit writes them.
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public class GUIStyle
    {
        public string name = "";
        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
    }
    public class GUISkin : Object { }

    // What one OnGUI call drew: its kind, rect, text and texture.
    public sealed class GUIDrawing
    {
        public string kind, text;
        public Rect rect;
        public Texture texture;
        public Color color;
        public override string ToString() => $"{kind} {rect} {text}{texture?.name}";
    }

    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin;
        static void Draw(string kind, Rect rect, string text, Texture texture) =>
            Host.Drawn.Add(new GUIDrawing { kind = kind, rect = rect, text = text, texture = texture, color = color });
        public static void Box(Rect rect, string text, GUIStyle style) => Draw("Box", rect, text, null);
        public static void Box(Rect rect, Texture image) => Draw("Box", rect, null, image);
        public static void Label(Rect rect, string text, GUIStyle style) => Draw("Label", rect, text, null);
        public static void DrawTexture(Rect rect, Texture image) => Draw("DrawTexture", rect, null, image);
        static Rect? sliding;
        // GUI rects run down from the top of the screen; the pointer's y runs up from the bottom.
        // A slider pressed on follows the pointer, within its ends, while the button is held.
        public static float HorizontalSlider(Rect rect, float value, float left, float right, GUIStyle slider, GUIStyle thumb)
        {
            Draw("HorizontalSlider", rect, null, null);
            var pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (!Input.buttons[0]) { sliding = null; return value; }
            if (!Host.wasHeld[0] && rect.Contains(pointer)) sliding = rect;
            if (!rect.Equals(sliding)) return value;
            return Mathf.Lerp(left, right, (pointer.x - rect.x) / rect.width);
        }
    }
}
