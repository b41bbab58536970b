// Stand-in for the Unity engine, not the engine: the player loop, scenes, keys, time and log, with
// Host as the one entry through which the example (and the tests) play the host program's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static bool building;
        internal static Scene active;
        static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        static HashSet<string> pressed = new HashSet<string>(), next = new HashSet<string>();
        static int pending = -1;

        // The build list: scene names in build order, each with the code that makes its objects.
        public static void Build(params (string name, Action build)[] list)
        {
            scenes.Clear();
            scenes.AddRange(list);
        }

        // A fresh player: no objects, no sceneLoaded handlers, time 0, build index 0 loaded.
        public static void Start()
        {
            world.Clear();
            pressed.Clear();
            next.Clear();
            Physics.touching.Clear();
            SceneManager.Forget();
            Time.time = 0;
            Load(0);
        }

        // Holds the key down for the next frame: "Escape", "Tab", "Return", "," or ".".
        public static void Press(string key) => next.Add(key);

        internal static bool Pressed(string key) => pressed.Contains(key);

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                // Every frame here lasts exactly 0.02 s and FixedUpdate runs once per frame. In
                // Unity, deltaTime varies from frame to frame and FixedUpdate runs on its own
                // fixed timestep, zero or more times per frame.
                Time.deltaTime = 0.02f;
                Time.time += Time.deltaTime;
                (pressed, next) = (next, pressed);
                next.Clear();
                Call("Start");
                Call("FixedUpdate");
                Physics.Step();
                Call("Update");
                if (pending >= 0) Load(pending);
            }
        }

        internal static void Queue(int index, object scene)
        {
            if (index >= 0 && index < scenes.Count) pending = index;
            else Debug.Log($"Error: scene '{scene}' is not in the build list and cannot be loaded.");
        }

        internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        internal static void Destroy(GameObject gameObject)
        {
            // Destroy takes effect at once in this stub. Unity delays the actual destruction until
            // after the current Update loop.
            gameObject.destroyed = true;
            world.Remove(gameObject);
            foreach (GameObject child in world.Where(g => g.transform.parent == gameObject.transform).ToList()) Destroy(child);
        }

        internal static void Send(GameObject target, string callback, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, callback, args);
        }

        static void Load(int index)
        {
            pending = -1;
            foreach (GameObject gameObject in world.Where(g => !g.kept).ToList()) Destroy(gameObject);
            active = new Scene(scenes[index].name, index);
            int first = world.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject gameObject in world.Skip(first).ToList()) Send(gameObject, "Awake");
            try { SceneManager.Loaded(active); }
            catch (Exception e) { Debug.Log(e); }
        }

        // Start comes before a behaviour's first FixedUpdate or Update, also for one made mid-frame.
        static void Call(string callback)
        {
            foreach (MonoBehaviour behaviour in world.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!Live(behaviour)) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                if (callback != "Start") Send(behaviour, callback);
            }
        }

        static bool Live(Component part) => !part.gameObject.destroyed && part.gameObject.activeInHierarchy;

        static void Send(MonoBehaviour behaviour, string callback, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !Live(behaviour)) return;
            try { method.Invoke(behaviour, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Tab = 9, Return = 13, Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.Pressed(key.ToString());
        public static bool GetKeyDown(string name) => Host.Pressed(name);
        /// <summary>
        /// A key counts as held only in the frame after Press, so GetKey here behaves like
        /// GetKeyDown. Unity's GetKey stays true on every frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => Host.Pressed(key.ToString());
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Quit here only raises quitting and frames keep running. Unity's player also shuts the
        /// application down.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        // Rays are drawn only in the editor's scene view, which a player has not.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public enum LoadSceneMode { Single }

    // A load takes effect at the end of the frame.
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => Host.active;
        public static void LoadScene(string sceneName) => Host.Queue(Host.IndexOf(sceneName), sceneName);
        public static void LoadScene(int sceneBuildIndex) => Host.Queue(sceneBuildIndex, sceneBuildIndex);
        internal static void Loaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        internal static void Forget() => sceneLoaded = null;
    }
}
