// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: the frame loop,
// scene loading, time, input, saved preferences and the log, as plain as the game's scripts allow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's player loop, driven by the console host: it holds the loaded scene's objects,
    /// the scene builders the host registers, and runs frames.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        internal static string requested;
        public static bool quit;
        static readonly List<(float at, Action act)> timers = new List<(float, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Unloads the scene (its objects get OnDisable) and builds the named one.</summary>
        public static void Load(string name)
        {
            foreach (var o in objects.ToArray()) if (o.transform.parent == null) o.Remove();
            timers.Clear();
            Physics.contacts.Clear();
            requested = null;
            scene = name;
            Console.WriteLine("scene: " + name);
            if (scenes.TryGetValue(name, out var build)) build();
            else Console.WriteLine("error: no scene " + name);
        }

        /// <summary>
        /// One frame: time, Start, FixedUpdate and the trigger step (not while paused), Update,
        /// due coroutines, Invokes and Destroys, then a requested scene load.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Each("Start");
            if (Time.timeScale > 0f)
            {
                Each("FixedUpdate");
                Physics.Step();
            }
            Each("Update");
            foreach (var t in timers.Where(t => t.at <= Time.time).ToList())
            {
                timers.Remove(t);
                t.act();
            }
            Input.down.Clear();
            if (requested != null)
            {
                var name = requested;
                requested = null;
                Load(name);
            }
        }

        static void Each(string message)
        {
            foreach (var o in objects.ToArray())
                foreach (var b in o.GetComponents<Behaviour>())
                {
                    // Start once, and the other messages only after it
                    if (!b.isActiveAndEnabled || b.started == (message == "Start")) continue;
                    if (message == "Start") b.started = true;
                    Send(b, message);
                }
        }

        /// <summary>Calls the behaviour's method of that name, if it has one; an exception is logged.</summary>
        internal static void Send(Behaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        internal static void Later(float seconds, Action act) => timers.Add((Time.time + seconds, act));

        // runs a coroutine to its next yield; it stops with its object
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner || !owner.gameObject.activeInHierarchy || !routine.MoveNext()) return;
            Later((routine.Current as WaitForSeconds)?.seconds ?? 0f, () => Resume(owner, routine));
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.requested = name;

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>The host presses a key for the next frame.</summary>
        public static void Press(KeyCode key) => down.Add(key);
    }

    /// <summary>Saved preferences, kept in memory for the run; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => saved.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static void DeleteAll() => saved.Clear();
    }

    /// <summary>The engine's player log, on standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) => Engine.requested = sceneName;
    }
}
