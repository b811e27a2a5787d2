// Stand-in for the Unity engine: time, input, screen, logging, saved preferences, resources, GUI and
// gizmos, and scene loading. The host sets what a device would give. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        // The frame time times timeScale.
        public static float deltaTime { get; internal set; }

        // Scaled seconds since the host began.
        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public sealed class Gyroscope
    {
        public bool enabled;
        public Vector3 rotationRateUnbiased;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Gyroscope gyro { get; internal set; } = new Gyroscope();

        public static int touchCount
        {
            get { return Host.TouchCount; }
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public static class Application
    {
        public static int targetFrameRate;

        // Ends the host's run.
        public static void Quit()
        {
            Host.Quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log(Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        public static void LogWarning(object message)
        {
            Host.Log("Warning: " + Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Draws nothing; Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    // Keys and values as in the engine; with a file set, every change is written to it.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        internal static void Use(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                values[parts[0]] = parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
            }
        }

        static void Save()
        {
            if (file == null)
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                lines.Add(pair.Value is float f ? pair.Key + "\tf\t" + f.ToString("R", CultureInfo.InvariantCulture) : pair.Key + "\ts\t" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out object value) && value is float f ? f : 0;
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        static void Set(string key, object value)
        {
            if (!values.TryGetValue(key, out object old) || !old.Equals(value))
            {
                values[key] = value;
                Save();
            }
        }
    }

    // A blank placeholder of the type asked for.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            // A path with no asset still gives an object, where Unity gives null.
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return placeholder;
        }
    }

    public enum FontStyle
    {
        Normal,
        Bold
    }

    public sealed class GUIStyleState
    {
        public Texture2D background;
    }

    public sealed class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    // Keeps the boxes that the current frame drew.
    public static class GUI
    {
        public static readonly List<Rect> drawn = new List<Rect>();

        public static void Box(Rect position, Texture image, GUIStyle style)
        {
            drawn.Add(position);
        }
    }

    // Keeps what was drawn since the host last asked for gizmos, one line a shape.
    public static class Gizmos
    {
        public static readonly List<string> drawn = new List<string>();
        public static Color color;
        /// <summary>
        /// The recorded shapes ignore matrix, which Unity applies to every gizmo drawn after it is
        /// set.
        /// </summary>
        public static Matrix4x4 matrix;

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
            drawn.Add("cube " + center + " " + size + " " + color);
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            drawn.Add("sphere " + center + " " + radius.ToString(CultureInfo.InvariantCulture) + " " + color);
        }

        public static void DrawWireMesh(Mesh mesh, int submeshIndex, Vector3 position, Quaternion rotation, Vector3 scale)
        {
            drawn.Add("mesh " + position + " " + scale + " " + color);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Acts at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Host.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.ActiveScene };
        }
    }
}
