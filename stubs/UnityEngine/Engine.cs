// Stand-in for the Unity engine (not Unity itself): the player loop that the host drives with
// Engine.Step, and the engine's static services. No rendering and no sound.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        internal static double time;

        /// <summary>Runs one frame: Awake, Start, Update, coroutines, Invokes, Destroy, level load.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Each(b => !b.awoken, b => { b.awoken = true; b.Call("Awake"); });
            // Awake runs on the first Step after an object is added, not at once as in Unity.
            // Start follows in the same Step even for a disabled behaviour, whereas Unity calls
            // Start only once the behaviour is enabled.
            Each(b => b.awoken && !b.started, b => { b.started = true; b.Call("Start"); });
            Each(b => b.started && b.enabled, b => b.Call("Update"));
            foreach (var entry in routines.ToList())
            {
                // Each routine advances once per Step whatever it yields. Unity instead honours
                // waits such as WaitForSeconds.
                if (entry.owner.gameObject.destroyed || !entry.routine.MoveNext()) routines.Remove(entry);
            }
            foreach (var entry in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(entry);
                if (!entry.owner.gameObject.destroyed) entry.owner.Call(entry.method);
            }
            foreach (var entry in doomed.Where(d => d.due <= time).ToList())
            {
                doomed.Remove(entry);
                Kill(entry.obj);
            }
            Input.Clear();
            if (Application.pending != null)
            {
                Application.loadedLevelName = Application.pending;
                Application.pending = null;
                objects.ToList().ForEach(Kill);
                if (Application.levels.TryGetValue(Application.loadedLevelName, out var build)) build();
            }
        }

        static void Each(System.Func<MonoBehaviour, bool> ready, System.Action<MonoBehaviour> call)
        {
            foreach (var b in behaviours.ToList())
            {
                if (!b.gameObject.destroyed && b.gameObject.activeSelf && ready(b)) call(b);
            }
        }

        // A destroyed object takes its children with it.
        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component part)
            {
                part.gameObject.components.Remove(part);
                behaviours.Remove(part as MonoBehaviour);
                return;
            }
            var gone = (GameObject)obj;
            objects.Remove(gone);
            behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, gone));
            objects.Where(o => ReferenceEquals(o.transform.parent, gone.transform)).ToList().ForEach(Kill);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { Backspace = 8, Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly HashSet<int> buttons = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static void PressMouse(int button) => buttons.Add(button);
        public static void PressKey(KeyCode key) => keys.Add(key);

        internal static void Clear()
        {
            buttons.Clear();
            keys.Clear();
        }
    }

    public static class Application
    {
        public static readonly Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
        public static string loadedLevelName, openedURL;
        public static bool quitRequested;
        internal static string pending;

        public static void LoadLevel(string name) => pending = name;
        public static void Quit() => quitRequested = true;
        public static void OpenURL(string url) => openedURL = url;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max) => source.Next(min, max);
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
    }
}
