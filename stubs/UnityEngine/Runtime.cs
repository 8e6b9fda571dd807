// Stand-in for Unity's runtime services (UnityEngine): Time, Debug, Application, Screen, Input, PlayerPrefs, LayerMask,
// and the events of UnityEngine.Events. Members that src/ and the host call only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1f;
        internal static void Advance(float frame) {
            unscaledDeltaTime = frame;
            realtimeSinceStartup += frame;
            deltaTime = frame * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }
        internal static void Reset() { deltaTime = 0; time = 0; realtimeSinceStartup = 0; timeSinceLevelLoad = 0; timeScale = 1f; }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
        public static void LogException(Exception ex) {
            Console.WriteLine("[exception] " + ex.GetType().Name + ": " + ex.Message + " " + ex.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
    public enum SystemLanguage { Chinese, English, French, German, Japanese, Korean, Spanish, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application {
        /// <summary>
        /// These are fixed values in this stub, where Unity reports the device's real platform and
        /// language.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate;
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoadAsync(name); }
        /// <summary>
        /// Only prints the address, where Unity's OpenURL opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
    }

    public static class SystemInfo {
        /// <summary>
        /// A fixed identifier, the same on every run, where Unity gives one tied to the device.
        /// </summary>
        public static string deviceUniqueIdentifier = "device";
    }

    public static class Screen {
        public static int width = 720;
        public static int height = 1280;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    /// <summary>Touches and mouse of the current frame, set by the host before each frame.</summary>
    public static class Input {
        static Touch[] current = new Touch[0];
        static bool mouseWas, mouseNow;
        public static Touch[] touches { get { return current; } }
        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 can read as pressed in this stub, while Unity also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseWas; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mouseWas; }

        /// <summary>Sets this frame's touches; like a phone, the first finger also drives the mouse.</summary>
        public static void SetFrame(params Touch[] frameTouches) {
            current = frameTouches;
            mouseWas = mouseNow;
            mouseNow = frameTouches.Any(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled);
            if (frameTouches.Length > 0) mousePosition = frameTouches[0].position;
        }
    }

    /// <summary>Saved values, in memory; the host loads them from and saves them to its prefs file.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value ?? ""; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Does nothing in this stub, while Unity's Save writes the values to disk; here only
        /// SaveTo writes them to a file.
        /// </summary>
        public static void Save() { }

        public static void LoadFrom(string path) {
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path)) {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Uri.UnescapeDataString(p[1]), raw = Uri.UnescapeDataString(p[2]);
                if (p[0] == "i") values[key] = int.Parse(raw, CultureInfo.InvariantCulture);
                else if (p[0] == "f") values[key] = float.Parse(raw, CultureInfo.InvariantCulture);
                else values[key] = raw;
            }
        }
        public static void SaveTo(string path) {
            File.WriteAllLines(path, values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }
    }

    public struct LayerMask {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static int NameToLayer(string layerName) {
            switch (layerName) {
                case "Default": return 0;
                case "UI": return 5;
                case "Collision": return 8;
                default: return -1;
            }
        }
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }
    }
}
