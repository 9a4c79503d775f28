// Stand-in for Unity's static services (headless): Time, Input, Screen, Debug, Application, PlayerPrefs, GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// In this stub time advances only when the host runs a frame, not with the real clock as
        /// in Unity.
        /// </summary>
        public static float deltaTime, unscaledDeltaTime, time;
        public static float timeScale = 1f;
    }

    // The mouse, set by the host through Press, Move and Release.
    public static class Input
    {
        static bool held;
        static int downFrame = -1;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is modelled in this stub; any other button always reads as not pressed,
        /// unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && held && Host.frameCount == downFrame;
        public static bool GetMouseButton(int button) => button == 0 && held;

        public static void Press(Vector3 position)
        {
            mousePosition = position;
            held = true;
            downFrame = Host.frameCount + 1;
        }

        public static void Move(Vector3 position) => mousePosition = position;

        public static void Release()
        {
            held = false;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        /// <summary>
        /// In this stub, log output goes to standard error rather than to Unity's console.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static readonly List<string> openedURLs = new List<string>();

        public static void LoadLevel(string name) => Host.LoadLevel(name);

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURLs.Add(url);
        }
    }

    // Kept in the file PlayerPrefs.txt in the working folder, one "key<TAB>type<TAB>value" a line.
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (System.IO.File.Exists(File))
                        foreach (string[] p in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                            values[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                }
                return values;
            }
        }

        /// <summary>
        /// In this stub every set rewrites the whole file at once, whereas Unity keeps changes in
        /// memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture).Replace('\t', ' ').Replace('\n', ' ')));
        }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    // The labels of a frame are kept for the host to print.
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) => Host.Labels.Add(text);
    }
}
