// Stand-in for the Unity engine, which is not rebuilt here: the player loop (scenes, frames, coroutines)
// and the small host side that stands in for the device: scenes, frames, keys, drags and the app's answers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building, dragging;
        static int? pendingLoad;
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();

        /// <summary>What the Android app answers to a Call&lt;T&gt;, by method name.</summary>
        public static readonly Dictionary<string, string> AppAnswers = new Dictionary<string, string>();
        public static float FrameTime = 1f / 60f;
        public static string SceneName { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterScene(string name, int buildIndex, Action build) => scenes[buildIndex] = (name, build);

        /// <summary>Keeps the object out of the scene: it never runs, outlives scene loads, and Instantiate copies it.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                MakePrefab(child.gameObject);
            }
            return go;
        }

        /// <summary>Destroys every object of the scene, then creates the scene registered under that index.</summary>
        public static void LoadScene(int buildIndex)
        {
            if (!scenes.TryGetValue(buildIndex, out var scene))
            {
                Debug.Log("Scene with build index " + buildIndex + " couldn't be loaded");
                return;
            }
            foreach (GameObject go in objects.ToList())
            {
                Object.Destroy(go);
            }
            routines.Clear();
            SceneName = scene.name;
            Print("scene: " + buildIndex + " " + scene.name);
            building = true;
            try
            {
                scene.build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
            {
                Awaken(go);
            }
        }

        internal static AsyncOperation RequestLoad(string name)
        {
            RequestLoad(scenes.First(s => s.Value.name == name).Key);
            var op = new AsyncOperation();
            pendingOps.Add(op);
            return op;
        }

        /// <summary>The load happens at the end of the frame; the first one asked for before then is made.</summary>
        internal static void RequestLoad(int buildIndex) => pendingLoad ??= buildIndex;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / FrameTime - 1e-3); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.Advance(FrameTime);
            Input.down.UnionWith(Input.pending);
            Input.pending.Clear();
            List<Behaviour> live = Live<Behaviour>().ToList();
            foreach (Behaviour b in live.Where(b => !b.started && Alive(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            for (Time.fixedAccumulator += Time.deltaTime; Time.fixedAccumulator >= Time.fixedDeltaTime; Time.fixedAccumulator -= Time.fixedDeltaTime)
            {
                Time.inFixedStep = true;
                live.ForEach(b => Call(b, "FixedUpdate"));
                Time.inFixedStep = false;
            }
            live.ForEach(b => Call(b, "Update"));
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.Dead || r.Ready && !r.Advance())
                {
                    routines.Remove(r);
                }
            }
            // OnGUI runs once per frame here, whereas Unity calls it once for each GUI event,
            // often several times in a frame.
            live.ForEach(b => Call(b, "OnGUI"));
            Input.down.Clear();
            if (pendingLoad is int index)
            {
                pendingLoad = null;
                LoadScene(index);
                pendingOps.ForEach(op => op.isDone = true);
                pendingOps.Clear();
            }
        }

        /// <summary>The key is down during the next frame.</summary>
        public static void Press(KeyCode key) => Input.pending.Add(key);

        /// <summary>The pointer drags at that screen point: the first call begins the drag.</summary>
        public static void Drag(float x, float y)
        {
            var data = new PointerEventData { position = new Vector2(x, y) };
            if (!dragging)
            {
                dragging = true;
                Live<IBeginDragHandler>().ToList().ForEach(h => Guard(() => h.OnBeginDrag(data)));
            }
            Live<IDragHandler>().ToList().ForEach(h => Guard(() => h.OnDrag(data)));
        }

        public static void Release()
        {
            if (dragging)
            {
                dragging = false;
                Live<IEndDragHandler>().ToList().ForEach(h => Guard(() => h.OnEndDrag(new PointerEventData())));
            }
        }

        /// <summary>
        /// Calls that method, public or private, on every script of the object, with the value converted
        /// to its parameter; false when none has it.
        /// </summary>
        public static bool Send(GameObject go, string method, object value)
        {
            bool found = false;
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                if (m == null)
                {
                    continue;
                }
                found = true;
                ParameterInfo[] p = m.GetParameters();
                Guard(() => m.Invoke(script, p.Length == 0 ? null : new[] { Convert(value, p[0].ParameterType) }));
            }
            return found;
        }

        internal static object Convert(object value, Type type)
        {
            if (value is not string s || type == typeof(string))
            {
                return value ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, s);
            }
            return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }

        internal static void Print(string line) => Console.WriteLine(line);

        /// <summary>Awake, once, for the components of an active object and its children; not while a scene is built.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building || go.prefab || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Awaken(child.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, it = routine, handle = new Coroutine() };
            if (r.Advance())
            {
                routines.Add(r);
            }
            return r.handle;
        }

        static IEnumerable<T> Live<T>() =>
            objects.Where(o => o.activeInHierarchy).ToList().SelectMany(o => o.components.OfType<T>());

        static bool Alive(Behaviour b) => !b.Dead && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Calls a script's own Awake, Start, Update, FixedUpdate or OnGUI, public or private.</summary>
        static void Call(Behaviour b, string name)
        {
            if (name != "Awake" && (!b.started || !Alive(b)))
            {
                return;
            }
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = m;
            }
            if (m != null)
            {
                Guard(() => m.Invoke(b, null));
            }
        }

        /// <summary>As in Unity, an exception in a script is printed and the frame goes on.</summary>
        internal static bool Guard(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Print(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
                return false;
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public Coroutine handle;
            float until;

            public bool Ready => it.Current switch
            {
                WaitForSeconds w => Time.time >= until,
                AsyncOperation op => op.isDone,
                Coroutine c => c.done,
                _ => true,
            };

            public bool Advance()
            {
                bool more = false;
                Guard(() => more = it.MoveNext());
                if (more && it.Current is WaitForSeconds w)
                {
                    until = Time.time + w.seconds;
                }
                handle.done = !more;
                return more;
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        static float frameDelta;
        internal static float fixedAccumulator;
        internal static bool inFixedStep;

        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>The frame time times timeScale; the fixed step inside FixedUpdate.</summary>
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        /// <summary>Scaled time since the start.</summary>
        public static float time { get; private set; }

        internal static void Advance(float frameTime)
        {
            frameDelta = frameTime * timeScale;
            time += frameDelta;
        }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape is defined, unlike Unity's KeyCode, which has every key; Enum.Parse of any
        /// other key name throws.
        /// </summary>
        Escape = 27,
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum ScreenOrientation
    {
        LandscapeLeft = 3,
        AutoRotation = 5,
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable fixed values, unlike Unity, where width and height are read-only and
        /// give the real screen size.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
    }

    public static class Application
    {
        static string dataPath = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");

        /// <summary>A writable folder, made on first use; the host may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            // Unity's persistentDataPath is read-only and names a folder of the app. Here each
            // read creates the folder if needed, and the setter lets the host move it, which
            // PlayerPrefs then follows.
            get => System.IO.Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static void LoadLevel(string name) => Host.RequestLoad(name);
        public static AsyncOperation LoadLevelAsync(string name) => Host.RequestLoad(name);
    }

    /// <summary>Kept in a file in persistentDataPath, read again when that folder changes.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, as key=value lines of a text file, unlike Unity's PlayerPrefs, which
        /// also hold floats and strings.
        /// </summary>
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string FilePath => System.IO.Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = !System.IO.File.Exists(FilePath) ? new Dictionary<string, int>()
                        : System.IO.File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        /// <summary>
        /// This changes memory only; nothing reaches the file until Save, unlike Unity, which also
        /// writes the prefs when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => System.IO.File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>The art and sounds are not in the project: a blank asset named after the path.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            // This never gives null, unlike Unity's Resources.Load, which returns null when no
            // asset is at that path.
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString());
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.RequestLoad(sceneBuildIndex);
    }
}
