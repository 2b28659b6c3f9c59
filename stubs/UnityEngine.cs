// Stand-in for the Unity engine: only the members the game's scripts, its new classes and the
// start call. Objects, components, the Awake/Start/Update lifecycle, coroutines, scaled time,
// PlayerPrefs and Resources do their real work; there is no renderer, and the frames are run by
// Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        internal virtual bool Gone => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Gone;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original) => View.Instantiate(original, null, null);
        public static T Instantiate<T>(T original) where T : Object => (T)View.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)View.Instantiate(original, position, rotation);
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal XElement view;
        internal bool asset;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        internal GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy);

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));

        /// <summary>
        /// Activation runs only Awake, on scripts that have not yet awoken. OnEnable and OnDisable,
        /// which Unity calls on each change of activation, are never called here.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Awake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) is null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// The name is compared whole, so a path such as Canvas/Panel finds nothing, whereas
        /// Unity's Find treats slashes as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that no object carries gives null here, even when the tag is undefined, whereas
        /// Unity throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Objects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>Calls the method on every script of this object, as Unity's SendMessage does.</summary>
        public void SendMessage(string methodName, object value)
        {
            // When no component has the method, nothing happens here, whereas Unity's SendMessage
            // logs an error for a message with no receiver.
            foreach (var c in components.ToArray())
            {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) Engine.Call(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }));
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Gone => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get => _parent; set => SetParent(value, true); }
        /// <summary>
        /// The world position is only the sum of the parents' local positions: the parent rotation
        /// and scale that Unity applies are ignored.
        /// </summary>
        public Vector3 position
        {
            get => (_parent == null ? default : _parent.position) + localPosition;
            set => localPosition = value - (_parent == null ? default : _parent.position);
        }

        List<Transform> Siblings => _parent != null ? _parent.children : gameObject.asset ? new List<Transform>() : Engine.roots;

        internal void Attach(Transform p)
        {
            Siblings.Remove(this);
            _parent = p;
            Siblings.Add(this);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            Attach(p);
            if (worldPositionStays) position = world;
        }

        public int childCount => children.Count;
        public int GetSiblingIndex() => Siblings.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            var s = Siblings;
            s.Remove(this);
            s.Insert(Math.Clamp(index, 0, s.Count), this);
        }
        public void DetachChildren()
        {
            foreach (var c in children.ToArray()) c.parent = null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Begin((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
        }
        Coroutine Begin(IEnumerator routine, string methodName)
        {
            var c = new Coroutine { routine = routine, name = methodName };
            routines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(string methodName) => routines.ForEach(c => c.done |= c.name == methodName);
        public void StopAllCoroutines() => routines.ForEach(c => c.done = true);
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        internal int frame;
        internal float until;

        internal void Step()
        {
            try
            {
                done |= !routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
            }
            frame = Engine.frameCount;
            // Any yielded value other than WaitForSeconds waits one frame here, a yielded
            // Coroutine included. Unity waits for a yielded Coroutine to finish.
            until = routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, unscaledDeltaTime;
        internal static float time;
    }

    /// <summary>The player loop: the host and the tests run frames of FrameTime seconds through it.</summary>
    public static class Engine
    {
        public const float FrameTime = 1 / 30f;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int frameCount;

        public static IEnumerable<GameObject> Objects() => roots.ToArray().SelectMany(r => r.gameObject.Tree());
        static IEnumerable<MonoBehaviour> Scripts(bool activeOnly) =>
            Objects().Where(g => !activeOnly || g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }
        static void Call(MonoBehaviour b, string method)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Call(() => m.Invoke(b, null));
        }

        internal static void Awake(GameObject root)
        {
            foreach (var b in root.Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
        }

        public static void Frame()
        {
            frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts(true).Where(b => !b.started).ToList()).Count > 0)
                foreach (var b in fresh)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in Scripts(true)) Call(b, "Update");
            foreach (var b in Scripts(false))
            {
                foreach (var c in b.routines.ToArray())
                    if (!b.gameObject.activeInHierarchy) c.done = true;
                    else if (!c.done && frameCount > c.frame && Time.time >= c.until) c.Step();
                b.routines.RemoveAll(c => c.done);
            }
            DG.Tweening.Core.TweenRunner.Tick();
            // Only GameObjects are destroyed: unlike Unity, Destroy on a component leaves it in
            // place here, and OnDestroy is never called on destroyed scripts.
            foreach (var o in destroyQueue.ToArray())
                if (o is GameObject g && !g.destroyed)
                {
                    g.transform.Attach(null);
                    roots.Remove(g.transform);
                    foreach (var d in g.Tree()) d.destroyed = true;
                }
            destroyQueue.Clear();
            SceneManagement.SceneManager.Process();
        }

        /// <summary>Lets that much time run, a frame at least.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i < n; i++) Frame();
        }

        internal static void Clear()
        {
            foreach (var g in Objects()) g.destroyed = true;
            roots.Clear();
            destroyQueue.Clear();
        }

        /// <summary>Leaves no scene, tween or paused time behind: a fresh start for the host and each test.</summary>
        public static void Reset()
        {
            Clear();
            DG.Tweening.Core.TweenRunner.Clear();
            Time.timeScale = DG.Tweening.DOTween.timeScale = 1;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// Here the float result never reaches max, whereas Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) =>
            new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English }

    public static class Application
    {
        /// <summary>From the LANG setting: zh_TW and zh_HK traditional, other zh simplified, else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK") ? SystemLanguage.ChineseTraditional
                    : lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
            }
        }

        /// <summary>The GAME_DATA_DIR setting, by default ~/.local/share/game-data.</summary>
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game-data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, int> Read() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out var v) ? v : 0;
        /// <summary>
        /// The file is rewritten on each SetInt, so values persist at once, whereas Unity writes
        /// them to disk only on PlayerPrefs.Save or on quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }
        public static void DeleteAll() => File.Delete(FilePath);
    }

    /// <summary>From the SCREEN setting, width x height, by default 1080x1920.</summary>
    public static class Screen
    {
        static readonly int[] size = (Environment.GetEnvironmentVariable("SCREEN") ?? "1080x1920").Split('x').Select(int.Parse).ToArray();
        public static int width = size[0], height = size[1];
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Input
    {
        /// <summary>
        /// A plain field that changes only when code sets it, whereas Unity's follows the pointer.
        /// </summary>
        public static Vector3 mousePosition;
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class HideInInspector : Attribute { }

    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object
    {
        public string text;
        public override string ToString() => text;
    }

    /// <summary>The game's Resources folder, copied beside the program.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, null);
        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type;
            if (loaded.TryGetValue(key, out var found)) return found;
            var dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            bool xml = file.EndsWith(".xml");
            var root = xml && type != typeof(TextAsset) ? XElement.Load(file) : null;
            Object asset = root?.Name == "GameObject" ? View.Build(new[] { root }, true)[0]
                : xml || type == null ? new TextAsset { text = File.ReadAllText(file) }
                : (Object)Activator.CreateInstance(type);
            if (asset is GameObject g && typeof(Component).IsAssignableFrom(type)) asset = g.GetComponent(type);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return loaded[key] = asset;
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// Only an unrotated orthographic camera is modelled. Unity also applies the camera's
        /// rotation and, for a perspective camera, uses p.z as depth.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2 / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        public string state;
        /// <summary>
        /// Play only records the state name: unlike Unity's Animator, no clip plays and no
        /// transitions or events follow.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
    }

    /// <summary>The sound device's stand-in: it logs what it plays.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;

        public void Play()
        {
            if (!mute) Debug.Log("sound: " + clip?.name);
        }
        public void Stop() => Debug.Log("sound stopped: " + clip?.name);
        public void PlayOneShot(AudioClip oneShot, float volume)
        {
            if (!mute && volume > 0) Debug.Log("sound: " + oneShot?.name);
        }
    }
}
