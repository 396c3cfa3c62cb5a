// Stands in for Unity: the frame loop, time, input, logging, quitting and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> roots = new List<GameObject>();
        public static System.Action<string> build;
        public static string scene;
        public static bool quit;
        internal static List<GameObject> doomed = new List<GameObject>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        public static void Load(string name)
        {
            roots.Clear();
            started.Clear();
            build(name);
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> parts = Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour part in parts.Where(started.Add).ToList())
            {
                Call(part, "Start");
            }
            parts.ForEach(part => Call(part, "Update"));
            Physics.Step();
            parts.ForEach(part => Call(part, "LateUpdate"));
            doomed.ForEach(o => o.transform.Detach());
            doomed.Clear();
            Input.pressed.Clear();
            if (scene != null)
            {
                string name = scene;
                scene = null;
                Load(name);
            }
        }

        public static List<GameObject> Objects()
        {
            return roots.SelectMany(Objects).ToList();
        }

        public static List<GameObject> Objects(GameObject top)
        {
            var found = new List<GameObject>();
            if (top.activeSelf)
            {
                found.Add(top);
                foreach (Transform child in top.transform.children)
                {
                    found.AddRange(Objects(child.gameObject));
                }
            }
            return found;
        }

        internal static void Call(MonoBehaviour part, string name, object value = null)
        {
            var key = (part.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(part, method.GetParameters().Length > 0 ? new[] { value } : null);
        }
    }

    public static class Time
    {
        public static float deltaTime, time;
        // The host's frames stand for the real time that passes.
        public static float realtimeSinceStartup => time;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);

        // A renderer call: nothing is drawn here.
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class PlayerPrefs
    {
        static string file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".Program.prefs");
        static Dictionary<string, float> values;

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, float> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, float>();
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
                }
            }
            return values;
        }

        public static float GetFloat(string key, float defaultValue) => Values().GetValueOrDefault(key, defaultValue);
        public static void SetFloat(string key, float value) => Values()[key] = value;
        public static void Save() => File.WriteAllLines(file, Values().Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
    }
}
