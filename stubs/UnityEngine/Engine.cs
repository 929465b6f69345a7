// Part of the engine stand-in for Unity (not Unity itself): the frame loop that Unity would run.
// Not Unity API: the host and the tests register scenes, run frames and feed input through it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly Dictionary<Type, MethodInfo[]> callbacks = new Dictionary<Type, MethodInfo[]>();
        private static readonly object gate = new object();
        private static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        private static string pending;
        // The thread that runs the frames (0 until the first frame or reset).
        private static int mainThread;

        // Raised with the scene's name just before it is built.
        public static event Action<string> SceneLoading;

        public static string SceneName { get; private set; } = "";

        internal static long LevelFrames { get; private set; }
        internal static long TotalFrames { get; private set; }
        internal static List<GameObject> Scene => objects;

        public static void RegisterScene(string name, Action build)
        {
            lock (gate)
            {
                scenes[name] = build;
            }
        }

        // Live GameObjects in creation order.
        public static List<GameObject> Objects() => new List<GameObject>(objects);

        internal static bool OnMainThread => mainThread == 0 || mainThread == Environment.CurrentManagedThreadId;

        // Runs the action on the main thread at the start of the next frame, as Unity's main-thread
        // dispatch does for plugins; an exception is logged, not thrown.
        public static void Post(Action action) => posted.Enqueue(action);

        // Runs one frame: the posted actions, a pending scene load, this frame's input, Start then
        // Update on the behaviours, then 1/60 s of game time.
        public static void Frame(Touch[] touches = null, params KeyCode[] held)
        {
            mainThread = Environment.CurrentManagedThreadId;
            while (posted.TryDequeue(out Action action))
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.Message + "\n" + e.StackTrace);
                }
            }
            string name;
            Action build = null;
            lock (gate)
            {
                name = pending;
                pending = null;
                if (name != null)
                {
                    build = scenes[name];
                }
            }
            if (name != null)
            {
                DestroyAll();
                LevelFrames = 0;
                SceneName = name;
                SceneLoading?.Invoke(name);
                build();
            }

            Input.Set(touches, held);

            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in snapshot)
            {
                if (!behaviour.started && behaviour.IsAlive)
                {
                    behaviour.started = true;
                    Call(behaviour, 0);
                }
            }
            foreach (MonoBehaviour behaviour in snapshot)
            {
                if (behaviour.IsAlive)
                {
                    Call(behaviour, 1);
                }
            }
            behaviours.RemoveAll(behaviour => !behaviour.IsAlive);

            LevelFrames++;
            TotalFrames++;
        }

        // For tests: an empty scene at time 0 with no input; registered scenes stay.
        public static void Reset()
        {
            mainThread = Environment.CurrentManagedThreadId;
            posted.Clear();
            lock (gate)
            {
                pending = null;
            }
            DestroyAll();
            Input.Clear();
            LevelFrames = 0;
            TotalFrames = 0;
            SceneName = "";
        }

        internal static void RequestLoad(string name)
        {
            lock (gate)
            {
                if (name == null || !scenes.ContainsKey(name))
                {
                    Debug.LogError("Scene '" + name + "' couldn't be loaded because it is not registered.");
                    return;
                }
                pending = name;
            }
        }

        internal static void Add(GameObject obj) => objects.Add(obj);

        internal static void Add(MonoBehaviour behaviour) => behaviours.Add(behaviour);

        internal static void Remove(GameObject obj) => objects.Remove(obj);

        private static void DestroyAll()
        {
            foreach (GameObject obj in objects.ToArray())
            {
                Object.Destroy(obj);
            }
            behaviours.Clear();
        }

        // Calls Start (0) or Update (1), whatever its access; an exception is logged, not thrown.
        private static void Call(MonoBehaviour behaviour, int which)
        {
            MethodInfo method = Callbacks(behaviour.GetType())[which];
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                Debug.LogError(e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
        }

        private static MethodInfo[] Callbacks(Type type)
        {
            if (!callbacks.TryGetValue(type, out MethodInfo[] found))
            {
                found = new[] { Find(type, "Start"), Find(type, "Update") };
                callbacks[type] = found;
            }
            return found;
        }

        // The most derived parameterless instance method of that name below MonoBehaviour.
        private static MethodInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }
    }
}
