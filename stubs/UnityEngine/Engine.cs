// Stands in for Unity: the frame loop, time, input, logging, quitting and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> roots = new List<GameObject>();
    public static System.Action<string> build;
    public static string scene;
    public static bool quit;
    internal static List<GameObject> doomed = new List<GameObject>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public static void Load(string name)
    {
        scene = null;
        roots.Clear();
        started.Clear();
        Physics.colliders.Clear();
        build(name);
    }

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        List<MonoBehaviour> parts = Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        parts.Where(started.Add).ToList().ForEach(part => Call(part, "Start"));
        parts.ForEach(part => Call(part, "Update"));
        // Physics runs once per frame, between Update and LateUpdate, unlike Unity, which runs it
        // on its own fixed step.
        Physics.Step();
        parts.ForEach(part => Call(part, "LateUpdate"));
        doomed.ForEach(o => o.transform.Detach());
        doomed.Clear();
        Input.pressed.Clear();
        if (scene != null)
        {
            Load(scene);
        }
    }

    public static List<GameObject> Objects() => roots.SelectMany(Objects).ToList();

    public static List<GameObject> Objects(GameObject top)
    {
        return top.activeSelf ? top.transform.children.SelectMany(child => Objects(child.gameObject)).Prepend(top).ToList() : new List<GameObject>();
    }

    internal static void Call(MonoBehaviour part, string name, object value = null)
    {
        MethodInfo method = part.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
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
    public static string path = System.Environment.GetEnvironmentVariable("HOME") + "/.Program.prefs";
    static string loaded;
    static Dictionary<string, float> values;

    /// <summary>
    /// Prefs live as key=value lines in a plain file at path, reread when path changes, unlike
    /// Unity's platform store.
    /// </summary>
    static Dictionary<string, float> Values()
    {
        if (loaded != path)
        {
            loaded = path;
            values = File.Exists(path) ? File.ReadLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => float.Parse(pair[1], CultureInfo.InvariantCulture)) : new Dictionary<string, float>();
        }
        return values;
    }

    public static float GetFloat(string key, float defaultValue) => Values().GetValueOrDefault(key, defaultValue);
    public static void SetFloat(string key, float value) => Values()[key] = value;
    public static void Save() => File.WriteAllLines(path, Values().Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
}
