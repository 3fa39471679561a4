// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members the game's scripts call, and the few a host needs to build objects and run frames, each
// doing its plain work. It draws nothing and detects no collisions: the host reports contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude == 0 ? zero : this * (1 / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    // A rotation kept as the direction it turns the forward axis to (no roll); the default is no turn.
    public struct Quaternion
    {
        Vector3 f;
        public static Quaternion LookRotation(Vector3 forward) => new Quaternion { f = forward.normalized };
        public Vector3 forward => f.magnitude == 0 ? new Vector3(0, 0, 1) : f;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Removes the object from the scene and from its parent at once, unlike Unity, which
        /// destroys it only after the current Update loop. Its children stay in the scene list.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            GameObject.scene.Remove(obj);
            obj.transform.parent?.children.Remove(obj.transform);
        }
    }

    public class GameObject
    {
        // The loaded scene's objects.
        public static List<GameObject> scene = new List<GameObject>();
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        // Still in the loaded scene and active: its scripts run.
        internal bool live => scene.Contains(this) && activeInHierarchy;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // Calls the method of that name, public or not, on each of the object's scripts that has one.
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is passed over silently, while Unity's SendMessage by
            // default requires a receiver and logs an error when there is none.
            foreach (Component c in components.ToList())
                Invoke(c, methodName, value == null ? null : new[] { value });
        }

        internal static void Invoke(Component c, string methodName, object[] args) =>
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: a child's position doesn't follow its parent in this stub, unlike Unity,
        /// where moving a parent moves its children.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        internal List<Transform> children = new List<Transform>();

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
        public Vector3 forward => rotation.forward;
        public Vector3 right => new Vector3(forward.z, 0, -forward.x).normalized;

        /// <summary>
        /// A null parent throws in this stub, while Unity's SetParent(null) moves the object to the
        /// root. The old parent also keeps this transform among its children.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();

        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((this, routine));
        }
    }

    public class WaitForSeconds
    {
        internal float left;
        public WaitForSeconds(float seconds) { left = seconds; }
    }

    public enum ForceMode { VelocityChange }

    /// <summary>
    /// No gravity, mass or drag: a velocity lasts until a script changes it, unlike a Unity
    /// Rigidbody, which falls by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool detectCollisions = true;
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
    }

    public class Collider : Component { public bool enabled = true; }
    public class SphereCollider : Collider { }

    public class Camera : Component
    {
        public static Camera main => GameObject.scene.FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();
    }

    public class AnimationState { public float speed = 1; }

    public class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public static class AudioListener { public static float volume = 1; }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, fixedDeltaTime = 0.02f;
        internal static float fixedLeft;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Mathf { public static int FloorToInt(float f) => (int)Math.Floor(f); }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        // One "key<TAB>value" line a key; every change is written through at once.
        public static string path = Path.Combine(Path.GetTempPath(), "ball-balance-prefs.txt");

        static Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static int GetInt(string key) => Read().TryGetValue(key, out string v) ? int.Parse(v) : 0;
        public static void Save() { }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value));
    }

    // A form POST that runs on its own; a failure is kept in error, never thrown.
    public class WWW
    {
        public string error;

        public WWW(string url, WWWForm form)
        {
            Task.Run(async () =>
            {
                try { (await new HttpClient().PostAsync(url, new FormUrlEncodedContent(form.fields))).EnsureSuccessStatusCode(); }
                catch (Exception e) { error = e.Message; }
            });
        }
    }

    public class AndroidJavaObject { }

    public class AsyncOperation
    {
        public bool isDone;
        internal string scene;
    }

    public static class Application
    {
        public static string loadedLevelName;
        // Set by the host: builds the objects of the named scene (none for a name it doesn't know).
        public static Action<string> build;
        static AsyncOperation loading;

        public static void LoadLevel(string name)
        {
            GameObject.scene.Clear();
            loadedLevelName = name;
            build(name);
        }

        public static AsyncOperation LoadLevelAsync(string name) => loading = new AsyncOperation { scene = name };
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        // One frame of 0.02 s: a pending scene load, Start for new scripts, the fixed steps
        // (FixedUpdate, then each Rigidbody moves by its velocity), Update, then the coroutines.
        public static void Frame()
        {
            if (loading != null)
            {
                LoadLevel(loading.scene);
                loading.isDone = true;
                loading = null;
            }
            Time.deltaTime = 0.02f * Time.timeScale;
            List<MonoBehaviour> live = GameObject.scene.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            for (Time.fixedLeft += Time.deltaTime; Time.fixedLeft >= Time.fixedDeltaTime; Time.fixedLeft -= Time.fixedDeltaTime)
            {
                live.ForEach(b => Call(b, "FixedUpdate"));
                foreach (Rigidbody r in GameObject.scene.Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null))
                    r.transform.position = r.transform.position + r.velocity * Time.fixedDeltaTime;
            }
            live.ForEach(b => Call(b, "Update"));
            foreach (var (owner, routine) in MonoBehaviour.routines.ToList())
            {
                bool waiting = routine.Current is WaitForSeconds w && (w.left -= Time.deltaTime) > 0;
                if (!owner.gameObject.live || !waiting && !routine.MoveNext())
                    MonoBehaviour.routines.Remove((owner, routine));
            }
        }

        static void Call(MonoBehaviour b, string method)
        {
            if (b.gameObject.live)
                GameObject.Invoke(b, method, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads within the call in this stub, unlike Unity, where LoadScene completes in the next
        /// frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
    }
}
