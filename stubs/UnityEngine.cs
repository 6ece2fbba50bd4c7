// Stand-in for the Unity engine (UnityEngine), which cannot run here. A plain object model with
// Unity's life cycle and only the members this project calls: it draws, plays and measures
// nothing. The host side (frames, clicks, prefab fields, unloading) is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Hands the loaded object itself back, still inactive: every prefab here is used once.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unity returns a copy instead; here, changes to the result also change what was
            // loaded.
            return original;
        }

        /// <summary>
        /// As in Unity, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            all.Add(this);
            transform = AddComponent<RectTransform>();
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelf = value;
            ChangedActive(was);
        }

        internal void ChangedActive(bool was)
        {
            if (was != activeInHierarchy)
            {
                Propagate(!was);
            }
        }

        /// <summary>
        /// Wakes and enables (or disables) this object's behaviours, then those of its active
        /// children, as Unity does when an object changes its state in the hierarchy.
        /// </summary>
        void Propagate(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && activeInHierarchy == on)
                {
                    b.SetLive(on);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf && activeInHierarchy == on)
                {
                    child.gameObject.Propagate(on);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy)
            {
                ((MonoBehaviour)c).SetLive(true);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Finds an active object by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            // A name with '/' is compared whole here; Unity's GameObject.Find treats it as a path.
            foreach (GameObject go in all)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal void DestroyAll()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyAll();
            }
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            gameObject.ChangedActive(was);
        }

        /// <summary>
        /// A direct child by name, active or not.
        /// </summary>
        public Transform Find(string name)
        {
            // A name with '/' is compared whole here, whereas Unity's Transform.Find walks it as a
            // path.
            return children.Find(c => c.name == name);
        }

        public void SetAsLastSibling()
        {
            if (parent != null)
            {
                parent.children.Remove(this);
                parent.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, live, started;

        class Routine
        {
            public IEnumerator body;
            public bool endOfFrame;
            public float resumeAt;
        }
        readonly List<Routine> _routines = new List<Routine>();
        readonly List<KeyValuePair<string, float>> _invokes = new List<KeyValuePair<string, float>>();

        /// <summary>
        /// Runs the routine at once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { body = routine };
            _routines.Add(r);
            Step(r);
        }

        public void StopAllCoroutines()
        {
            _routines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            _invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }

        void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                _routines.Remove(r);
                return;
            }
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
            WaitForSecondsRealtime wait = r.body.Current as WaitForSecondsRealtime;
            r.resumeAt = wait == null ? 0 : Time.realtimeSinceStartup + wait.seconds;
        }

        internal void RunTimers(bool endOfFrame)
        {
            if (!endOfFrame)
            {
                foreach (KeyValuePair<string, float> call in _invokes.ToArray())
                {
                    if (call.Value <= Time.time && _invokes.Remove(call))
                    {
                        Call(call.Key);
                    }
                }
            }
            foreach (Routine r in _routines.ToArray())
            {
                if (_routines.Contains(r) && r.endOfFrame == endOfFrame && r.resumeAt <= Time.realtimeSinceStartup)
                {
                    Step(r);
                }
            }
        }

        internal void SetLive(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (live == on || destroyed || gameObject.activeInHierarchy != on)
            {
                return;
            }
            live = on;
            if (!on)
            {
                _routines.Clear();
            }
            Call(on ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Calls the most derived parameterless method of that name, private ones too, as Unity
        /// sends its messages.
        /// </summary>
        internal void Call(string method)
        {
            string key = GetType().FullName + "." + method;
            MethodInfo m;
            if (!messages.TryGetValue(key, out m))
            {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = m;
            }
            if (m == null)
            {
                return;
            }
            // An exception thrown in a message reaches the caller here with its own stack trace;
            // Unity logs it and carries on.
            try
            {
                m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Kept as the Euler angles it was made from.
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float time;
        public static float realtimeSinceStartup;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string version = "1.0";

        /// <summary>
        /// This machine has no internet.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here; Unity reports the actual screen size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Input
    {
        internal static bool mouseDown;

        /// <summary>
        /// This reads the same flag as GetMouseButton; in Unity it is true only in the frame the
        /// press begins.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseDown;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt in the program's folder, one "key\tvalue" a line, so the next
    /// start reads them back.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> _values;

        static Dictionary<string, string> values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int tab = line.IndexOf('\t');
                            _values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return HasKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? values[key] : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        /// <summary>
        /// Values reach the file only here or through DeleteAll; Unity also writes PlayerPrefs when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A component type gives a fresh inactive object named after the path's last part, its
        /// prefab fields filled; a TextAsset is read from Resources/&lt;path&gt;.txt beside the
        /// program; an AudioClip is a blank clip named after the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(Component).IsAssignableFrom(typeof(T)))
            {
                GameObject go = new GameObject(last);
                go.SetActive(false);
                T loaded = (T)(Object)go.AddComponent(typeof(T));
                Host.Fill(go);
                return loaded;
            }
            if (typeof(T) == typeof(AudioClip))
            {
                return (T)(Object)new AudioClip { name = path };
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (typeof(T) == typeof(TextAsset) && File.Exists(file))
            {
                return (T)(Object)new TextAsset { name = last, text = File.ReadAllText(file) };
            }
            return null;
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger logger = new Logger();

        public static void Log(object message)
        {
            if (logger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool isPlaying;

        /// <summary>
        /// Only the flag is set: nothing plays and isPlaying stays true, unlike Unity, where it
        /// turns false once a non-looping clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class WaitForEndOfFrame { }

    public class WaitForSecondsRealtime
    {
        public readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }
}
