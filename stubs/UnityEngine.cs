// Stand-in for the Unity engine (UnityEngine): plain objects with transforms and components, the
// frame loop that sends Unity's messages by name, scene loading, time, input, player prefs and the
// Android bridge, with only what the game's scripts call and what the host in example/ needs to
// drive them. No renderer and no physics solver: two colliders meet only when the host says so.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double h = degrees * Mathf.Deg2Rad / 2, s = Math.Sin(h);
            return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(h));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double ex = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
                double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians) => (float)((radians * Mathf.Rad2Deg % 360 + 360) % 360);

        public static Quaternion LookRotation(Vector3 forward)
        {
            float m = forward.magnitude;
            if (m == 0) return identity;
            return Euler((float)(-Math.Asin(forward.y / m) * Mathf.Rad2Deg), (float)(Math.Atan2(forward.x, forward.z) * Mathf.Rad2Deg), 0);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;

        // Ken Perlin's gradient noise over a fixed shuffle of 0-255, scaled to 0-1.
        static readonly int[] perm = Permutation();

        static int[] Permutation()
        {
            int[] p = Enumerable.Range(0, 256).ToArray();
            var rng = new System.Random(0);
            for (int i = 255; i > 0; i--) { int j = rng.Next(i + 1); (p[i], p[j]) = (p[j], p[i]); }
            return p.Concat(p).ToArray();
        }

        public static float PerlinNoise(float x, float y)
        {
            int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
            float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
            float u = Fade(xf), v = Fade(yf);
            float bottom = Lerp(Grad(perm[perm[xi] + yi], xf, yf), Grad(perm[perm[xi + 1] + yi], xf - 1, yf), u);
            float top = Lerp(Grad(perm[perm[xi] + yi + 1], xf, yf - 1), Grad(perm[perm[xi + 1] + yi + 1], xf - 1, yf - 1), u);
            return Clamp((Lerp(bottom, top, v) + 1) / 2, 0, 1);
        }

        static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);
        static float Grad(int hash, float x, float y) => ((hash & 1) == 0 ? x : -x) + ((hash & 2) == 0 ? y : -y);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => min >= max ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static float value => (float)rng.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static int frameCount;
    }

    // Lives in memory for the program's run.
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Does nothing here, so prefs last only for this process; Unity writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public enum KeyCode { A, D, Escape }

    public static class Input
    {
        public static Vector3 acceleration { get; set; }
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key) || pressed.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        /// <summary>
        /// Only prints the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class AudioListener { public static float volume = 1; }

    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Copies GameObjects only: passing a component throws an invalid cast here, whereas
            // Unity clones its GameObject and returns the copied component.
            GameObject copy = ((GameObject)(Object)original).Clone(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        // Takes effect at the frame's end.
        public static void Destroy(Object obj)
        {
            // Components are ignored here, while Unity removes a destroyed component from its
            // GameObject.
            if (obj is GameObject go) Engine.dying.Add(go);
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component AddComponent(Type type)
        {
            // Awake waits for the next frame or Meet here, whereas Unity runs it during
            // AddComponent on an active object.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        // A copy with its children, tags and components' field values.
        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.Attach(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components.Where(c => !(c is Transform))) copy.components.Add(c.CloneTo(copy));
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CloneTo(GameObject owner)
        {
            // A shallow copy: references to objects inside the copied tree still point at the
            // original's, unlike Unity, which redirects them to the copies.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is Behaviour b) b.awoken = b.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Transform GetChild(int index) => children[index];

        // Keeps the world position and rotation, as Unity does.
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            Attach(newParent);
            position = p;
            rotation = r;
        }

        internal void Attach(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour { }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }

    public class Material : Object
    {
        public Color color;
        public Vector2 mainTextureOffset;
    }

    /// <summary>
    /// One Material per Renderer, shared with Instantiate copies, while Unity's material getter
    /// gives each renderer its own instance.
    /// </summary>
    public class Renderer : Component { public Material material = new Material(); }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying never returns to false here, where Unity clears it when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// Returns true for any name without a clip, and IsPlaying stays true until another Play.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Values are only stored, and no state machine reads them.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    // The Android bridge: records every call; startActivity prints the intent it is given.
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<object[]> calls = new List<object[]>();

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args)
        {
            calls.Add(args.Prepend(methodName).ToArray());
            if (methodName == "startActivity" && args[0] is AndroidJavaObject intent)
                Console.WriteLine("startActivity " + string.Join(" | ", intent.calls.Select(c => string.Join(" ", c))));
        }

        // A setter on an intent returns the intent itself.
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default;
        }

        // A static string reads as its own name; any other static is a new object of that name.
        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(fieldName));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // The frame loop and scene loading, as the host in example/ drives them.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<GameObject> prefabs = new List<GameObject>();
        public static Action<int> sceneBuilder;
        public static bool quit;
        internal static int? pendingLoad;
        internal static readonly List<GameObject> dying = new List<GameObject>();
        static double fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Takes an object and its children out of the scene: a prefab, seen only through its copies.
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject o in Tree(go)) objects.Remove(o);
            prefabs.Add(go);
            return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            go.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(go);

        static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        public static void Load(int index)
        {
            pendingLoad = null;
            dying.Clear();
            prefabs.Clear();
            objects.RemoveAll(o => !Root(o).kept);
            Application.loadedLevel = index;
            sceneBuilder?.Invoke(index);
        }

        public static void Frame(float seconds)
        {
            Time.frameCount++;
            StartPending();
            fixedTime += seconds * Time.timeScale;
            for (; fixedTime >= 0.02 - 1e-6; fixedTime -= 0.02)
            {
                Time.deltaTime = 0.02f;
                Send("FixedUpdate");
            }
            Time.deltaTime = seconds * Time.timeScale;
            Send("Update");
            Send("LateUpdate");
            foreach (GameObject go in dying.ToList())
            {
                go.transform.Attach(null);
                foreach (GameObject o in Tree(go)) objects.Remove(o);
            }
            dying.Clear();
            Input.pressed.Clear();
            if (pendingLoad is int index) Load(index);
        }

        // The pending Awake and Start, which Unity runs before a script's first frame or physics step.
        static void StartPending()
        {
            // Disabled scripts get no Awake here, because Send skips them, unlike Unity, which
            // runs Awake on a disabled script of an active object.
            Send("Awake", b => !b.awoken && (b.awoken = true));
            Send("Start", b => !b.started && (b.started = true));
        }

        // OnTriggerEnter or OnTriggerExit on both objects' scripts, each given the other's collider.
        public static void Meet(GameObject a, GameObject b, bool enter)
        {
            StartPending();
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            Send(message, null, a, b.GetComponent<Collider>());
            Send(message, null, b, a.GetComponent<Collider>());
        }

        // By default only to scripts whose Start has run, as Unity never updates a script before it.
        static void Send(string message, Func<MonoBehaviour, bool> when = null, GameObject only = null, object arg = null)
        {
            var scripts = (only == null ? objects.ToList() : new List<GameObject> { only })
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in scripts)
            {
                if (!b.enabled || !b.gameObject.activeInHierarchy || dying.Contains(b.gameObject)) continue;
                if (!(when ?? (s => s.started))(b)) continue;
                MethodInfo m = Method(b.GetType(), message);
                m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public float fillAmount = 1; }
    public class Slider : Behaviour { public float value = 1; }
}

// Namespaces the scripts import and use nothing from: one placeholder type each.
namespace UnityEngine.SceneManagement { internal static class Placeholder { } }
namespace UnityEngine.Purchasing { internal static class Placeholder { } }
namespace VacuumShaders.CurvedWorld { internal static class Placeholder { } }
