// Stand-in for the engine: the player loop (Awake, OnEnable, Start, Update, coroutines, LateUpdate, OnDisable), scene loading, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int frame;
        internal static int building;
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a script's method; an exception is printed and the game goes on, as in Unity.</summary>
        internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static object Message(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Method(mb.GetType(), name);
            return m == null ? null : Call(mb, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
            => new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        internal static void Activate(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
                if (mb.enabled && !mb.enableSent && go.activeInHierarchy) { mb.enableSent = true; Message(mb, "OnEnable"); }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                mb.routines.Clear();
                if (mb.enableSent) { mb.enableSent = false; Message(mb, "OnDisable"); }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.self) Deactivate(child.gameObject);
        }

        internal static void Added(Component c)
        {
            if (building == 0 && c is MonoBehaviour && c.gameObject.activeInHierarchy) Activate(c.gameObject);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.activeInHierarchy || !mb.awoken) return;
            if (mb.enabled && !mb.enableSent) { mb.enableSent = true; Message(mb, "OnEnable"); }
            else if (!mb.enabled && mb.enableSent) { mb.enableSent = false; Message(mb, "OnDisable"); }
        }

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            var c = new Coroutine { routine = routine, methodName = name };
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + mb.name + " is inactive");
                return c;
            }
            mb.routines.Add(c);
            Step(mb, c);
            return c;
        }

        static void Step(MonoBehaviour mb, Coroutine c)
        {
            c.steppedFrame = frame;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { mb.routines.Remove(c); return; }
            // Any yield but WaitForSeconds resumes on the next frame, including a yielded
            // coroutine or WaitForEndOfFrame; Unity waits for the nested coroutine to end, or for
            // the end of the frame.
            c.wakeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }

        static IEnumerable<MonoBehaviour> Running()
            => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        /// <summary>One frame: Start, physics, Update, coroutines, LateUpdate, then destroys and scene loads.</summary>
        internal static void Frame(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (var mb in Running())
                if (mb.enableSent && !mb.started && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    if (Message(mb, "Start") is IEnumerator routine) StartRoutine(mb, routine, null);
                }
            // Physics.Step is called once each frame with that frame's delta; Unity steps physics
            // on a fixed timestep, zero or more times a frame.
            Physics.Step(Time.deltaTime);
            Pass("Update");
            foreach (var mb in Running())
                foreach (var c in mb.routines.ToArray())
                    if (mb.routines.Contains(c) && c.steppedFrame < frame && Time.now >= c.wakeAt - 1e-6 && mb.gameObject.activeInHierarchy)
                        Step(mb, c);
            Pass("LateUpdate");
            foreach (var d in doomed.Where(d => d.at <= Time.now + 1e-6).ToArray())
            {
                doomed.Remove(d);
                DestroyNow(d.target);
            }
            Input.held.Clear();
            if (pendingScene != null) Load(pendingScene);
        }

        static void Pass(string name)
        {
            foreach (var mb in Running())
                if (mb.started && mb.enableSent && mb.gameObject.activeInHierarchy) Message(mb, name);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (Object.Alive(obj)) doomed.Add((obj, Time.now + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is Component c && !(obj is Transform))
            {
                // No OnDestroy is ever sent to a destroyed script, unlike Unity.
                if (c is MonoBehaviour mb && mb.enableSent) { mb.enableSent = false; Message(mb, "OnDisable"); }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            // A Transform given to Destroy takes its whole object down; Unity refuses to destroy a
            // Transform and logs an error.
            GameObject go = obj is Transform tr ? tr.gameObject : (GameObject)obj;
            if (go.activeInHierarchy) Deactivate(go);
            go.transform.parent?.children.Remove(go.transform);
            foreach (var g in Tree(go).ToArray())
            {
                g.destroyed = true;
                g.components.ForEach(x => x.destroyed = true);
                objects.Remove(g);
            }
        }

        /// <summary>Ends the open scene (OnDisable for what was enabled) and builds the named one again.</summary>
        internal static void Load(string name)
        {
            pendingScene = null;
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(go);
            objects.Clear();
            doomed.Clear();
            building++;
            try { scenes[name](); }
            finally { building--; }
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray())
                if (go.activeInHierarchy) Activate(go);
        }

        /// <summary>Copies an object with its components and children; references inside the copy point to the copy.</summary>
        internal static T Clone<T>(T original, Action<Transform> place) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try
            {
                copy = Copy(source, null, map);
                copy.name = source.name + "(Clone)";
                if (place != null) place(copy.transform);
                foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform))) Remap(c, map);
            }
            finally { building--; }
            if (copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }

        static readonly MethodInfo shallow = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, self = src.self };
            go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, and
                // Remap then fixes only fields holding an Object or an array of them; Unity's
                // Instantiate copies serialized fields only and remaps references inside lists as
                // well.
                var n = (Component)shallow.Invoke(c, null);
                n.gameObject = go;
                if (n is MonoBehaviour mb)
                {
                    mb.awoken = mb.enableSent = mb.started = false;
                    mb.routines = new List<Coroutine>();
                }
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                }
        }
    }

    /// <summary>The host's side of the engine: what the example and the tests call, never the game's scripts.</summary>
    public static class EngineHost
    {
        public static readonly List<string> Errors = new List<string>();
        public static void RegisterScene(string name, Action build) => Engine.scenes[name] = build;

        /// <summary>Ends whatever is open, resets time, and builds the named scene.</summary>
        public static void LoadFirstScene(string name)
        {
            Time.timeScale = 1;
            Time.now = 0;
            Errors.Clear();
            Engine.Load(name);
        }

        /// <summary>Runs as many frames as the span of game time takes at the given frame rate.</summary>
        public static void Run(float seconds, int framesPerSecond = 30)
        {
            int frames = (int)Math.Round(seconds * framesPerSecond);
            for (int i = 0; i < frames; i++) Engine.Frame(1f / framesPerSecond);
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void HoldKey(KeyCode key) => Input.held.Add(key);

        /// <summary>Every object of the open scene, active or not, children included.</summary>
        public static IEnumerable<GameObject> Objects => Engine.objects.ToArray();
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("Log: " + message);
        public static void LogError(object message)
        {
            EngineHost.Errors.Add(message.ToString());
            Console.WriteLine("Error: " + message);
        }
        public static void LogException(Exception e) => LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        /// <summary>
        /// Draws nothing; Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        /// <summary>Sends OnApplicationQuit to the active scripts, then writes PlayerPrefs.</summary>
        public static void Quit()
        {
            // The program goes on running after Quit; Unity's Quit ends a built player.
            foreach (var go in Engine.objects.Where(o => o.activeInHierarchy).ToArray())
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Engine.Message(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class AsyncOperation { }

    public static class SceneManager
    {
        /// <summary>The scene is built again at the end of this frame.</summary>
        public static void LoadScene(string name)
        {
            if (!Engine.scenes.ContainsKey(name)) Debug.LogError("Scene '" + name + "' is not in the build");
            else Engine.pendingScene = name;
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            LoadScene(name);
            // This operation has no progress, isDone or completed event, unlike Unity's
            // AsyncOperation.
            return new AsyncOperation();
        }
    }
}
