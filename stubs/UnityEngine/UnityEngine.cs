// Stand-in for the Unity engine: only the members the scripts, example and tests call, in memory.
// Host plays the engine's part; scene loads and opened URLs are printed and kept in Host.log.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// Given a component instead of a GameObject, Host.Remove matches nothing in this stub, so
        /// the component stays; Unity destroys that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Host.Later(t, () => Host.Remove(obj));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        /// <summary>
        /// Inactive objects can match here and an undefined tag gives null; Unity returns only
        /// active objects and throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(g => g.tag == tag);
        /// <summary>
        /// Only the flag changes here: Host still sends Update and LateUpdate to an inactive
        /// object's behaviours, which Unity does not.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => components.OfType<T>()
            .Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m) Host.Add(m);
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public List<Transform> children = new();
        public void SetParent(Transform parent) => parent.children.Add(this);
        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string method, float time) => Host.Later(time, () => Host.Send(this, method));
    }

    public record struct Vector2(float x, float y);
    public record struct Vector3(float x, float y, float z);
    public record struct Color32(byte r, byte g, byte b, byte a);

    public class Rigidbody2D : Component
    {
        public Vector2 force;
        public void AddForce(Vector2 f) => force = new Vector2(force.x + f.x, force.y + f.y);
    }

    public class Collision2D { public GameObject gameObject; }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class Random
    {
        static System.Random r = new();
        public static int Range(int min, int max) => min + (int)(r.NextDouble() * (max - min));
    }

    /// <summary>
    /// deltaTime is fixed at 0.1 in this stub, whereas Unity measures each frame, so ten Host
    /// frames always make one second.
    /// </summary>
    public static class Time { public static float time, deltaTime = 0.1f; }

    public static class Application
    {
        public static void OpenURL(string url) => Host.Log("OpenURL " + url);
    }

    public static class Host
    {
        public static List<GameObject> objects = new();
        public static List<string> log = new();
        static List<MonoBehaviour> behaviours = new(), starting = new();
        static List<(float t, Action a)> later = new();

        public static void Reset()
        {
            objects.Clear(); log.Clear(); behaviours.Clear(); starting.Clear(); later.Clear(); Time.time = 0;
        }

        public static void Log(string s)
        {
            Console.WriteLine(s); log.Add(s);
        }

        public static void Send(MonoBehaviour m, string method, params object[] args) =>
            m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);

        public static void Add(MonoBehaviour m)
        {
            behaviours.Add(m); starting.Add(m); Send(m, "Awake");
        }

        public static void Remove(Object obj)
        {
            objects.Remove(obj as GameObject);
            behaviours.RemoveAll(m => m.gameObject == obj);
        }

        public static void Later(float t, Action a) => later.Add((Time.time + t, a));

        public static void Frame(int n = 1)
        {
            for (; n > 0; n--)
            {
                var fresh = starting.ToArray();
                starting.Clear();
                foreach (var m in fresh) Send(m, "Start");
                Time.time += Time.deltaTime;
                var due = later.FindAll(p => p.t <= Time.time);
                later.RemoveAll(p => p.t <= Time.time);
                due.ForEach(p => p.a());
                foreach (var m in behaviours.ToArray()) Send(m, "Update");
                foreach (var m in behaviours.ToArray()) Send(m, "LateUpdate");
            }
        }

        public static void Collide(GameObject a, GameObject b)
        {
            foreach (var m in behaviours.FindAll(m => m.gameObject == a)) Send(m, "OnCollisionEnter2D", new Collision2D { gameObject = b });
        }

        public static void Click(UI.Button b)
        {
            EventSystems.EventSystem.current.currentSelectedGameObject = b.gameObject;
            b.onClick.Invoke();
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Color32 color; }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new();
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;
        public EventSystem() => current = this;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Host.Log("LoadScene " + name);
        public static void LoadScene(int index) => Host.Log("LoadScene " + index);
    }
}
