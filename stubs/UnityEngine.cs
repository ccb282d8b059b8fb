// Stand-in for the game engine (UnityEngine): only the members that the game's scripts, the
// example and the tests call. Engine runs the frames the way the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Object
    {
        // A copy of the original object with copies of its components, at the position.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            foreach (Component c in original.components)
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour b) b.started = false;
                copy.components.Add(k);
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        // Removed at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            // Destroy here never calls OnDestroy on the object's scripts, unlike Unity, which
            // does.
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "")
        {
            this.name = name;
            Engine.objects.Add(this);
        }
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Transform
    {
        public Vector3 position;
        public void Translate(Vector3 translation) { position = position + translation; }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // A box of this size around the object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = Engine.step;
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() { quitting?.Invoke(); }
    }

    // The engine's loop: the objects of the loaded scene and one frame of 0.02 s at a time.
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Action> nextframe = new List<Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Frame()
        {
            List<Action> due = nextframe.ToList();
            nextframe.Clear();
            due.ForEach(a => a());
            Time.deltaTime = step * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "FixedUpdate");
            }
            Contacts();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "Update");
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        // The loaded scene's objects go: OnDestroy on each script first.
        internal static void Clear()
        {
            foreach (MonoBehaviour b in Behaviours()) Call(b, "OnDestroy");
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // Lifecycle methods are found by their exact names, on active objects only.
        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            if (b.gameObject.activeSelf)
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
        }

        // OnTriggerEnter on both objects when their boxes begin to overlap.
        static void Contacts()
        {
            // Any two overlapping colliders get OnTriggerEnter here. Unity fires it only when one
            // collider is a trigger and one of the objects has a Rigidbody.
            List<Collider> cs = objects.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
            {
                for (int j = i + 1; j < cs.Count; j++)
                {
                    if (!Overlap(cs[i], cs[j])) continue;
                    now.Add((cs[i], cs[j]));
                    if (touching.Contains((cs[i], cs[j]))) continue;
                    Enter(cs[i], cs[j]);
                    Enter(cs[j], cs[i]);
                }
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2
                && Math.Abs(p.z - q.z) < (a.size.z + b.size.z) / 2;
        }

        static void Enter(Collider self, Collider other)
        {
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter", other);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes the example registers, each built by its function.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string current;

        public static void LoadScene(string sceneName)
        {
            // The new scene is built within this call here, unlike Unity, where LoadScene finishes
            // on the next frame.
            Engine.Clear();
            current = sceneName;
            scenes[sceneName]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Dropdown : Component
    {
        public List<string> options = new List<string>();
        public void ClearOptions() { options.Clear(); }
        public void AddOptions(List<string> list) { options.AddRange(list); }
    }
}
