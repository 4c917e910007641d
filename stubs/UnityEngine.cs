// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the members
// that the scripts in src/ call, and Engine, Unity's own part that runs them, for the console host in
// example/ to drive. No rendering, physics, audio or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        /// <summary>
        /// Stores the angles as given. Unity normalizes what eulerAngles returns into 0 to 360
        /// degrees, so a turn of -90 reads back as -90 here and as 270 in Unity.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
        public static Color green { get { return new Color(0f, 1f, 0f); } }
        public static Color red { get { return new Color(1f, 0f, 0f); } }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public enum Space { World, Self }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        /// <summary>
        /// This stub only sets Engine.quit, which ends the host's command loop; in Unity, Quit
        /// closes the player.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        public static int GetInt(string key) { int value; return Engine.prefs.TryGetValue(key, out value) ? value : 0; }
        public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
        public static void DeleteAll() { Engine.prefs.Clear(); }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal bool active = true, live;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>typeof(RectTransform) among the types makes it a UI object.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                if (live) Engine.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>
        /// Compares the whole name only, unlike Unity, which also accepts a hierarchy path such as
        /// "Canvas/MainMenu".
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        /// <summary>
        /// A tag that no active object carries gives null here, whereas Unity throws for a tag that
        /// is not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Adds the angles one component at a time and ignores relativeTo. Unity composes the
        /// rotations instead, so the results differ whenever more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Vector3 e = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(e.x + eulers.x, e.y + eulers.y, e.z + eulers.z);
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: switching it sends neither OnEnable nor OnDisable, while Unity sends
        /// them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call(this, methodName, Engine.scaledTime + time)); }

        public void StartCoroutine(IEnumerator routine) { Engine.Run(new Engine.Routine { owner = this, body = routine }); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class AudioClip { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// The body is empty, so nothing plays, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Any parameter name is stored on first set. Unity's animator has only the parameters its
        /// controller defines and warns when a script sets any other.
        /// </summary>
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
    }

    public class ParticleSystem : Component
    {
        public float startSize;
    }

    /// <summary>
    /// Unity's own part: the loaded scene, its frames, the messages to the scripts, Invoke and coroutines.
    /// The host builds each scene that is loaded and reports frames and contacts.
    /// </summary>
    public static class Engine
    {
        public static string scene;
        public static bool quit;
        /// <summary>Creates the objects of the named scene.</summary>
        public static Action<string> build;
        public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<GameObject, Collider>> contacts = new List<KeyValuePair<GameObject, Collider>>();
        internal static string pending;
        internal static double scaledTime, realTime;
        static bool loaded;
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal class Call
        {
            public readonly MonoBehaviour owner; public readonly string method; public readonly double due;
            public Call(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
        }

        internal class Routine
        {
            public MonoBehaviour owner; public IEnumerator body; public bool realtime; public double until;
            public bool Due { get { return (realtime ? realTime : scaledTime) >= until; } }
        }

        /// <summary>Drops the loaded scene with its pending Invokes and coroutines, builds the named one and wakes it.</summary>
        public static void Load(string name)
        {
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            invokes = new List<Call>();
            routines = new List<Routine>();
            contacts = new List<KeyValuePair<GameObject, Collider>>();
            pending = null;
            scene = name;
            loaded = false;
            build(name);
            loaded = true;
            foreach (GameObject o in objects.ToList())
                if (o.transform.parent == null) Refresh(o);
        }

        /// <summary>One frame of the given length: Start (also for what a Start switches on), trigger stays, the input, Update, Invokes, coroutines, then a scene load.</summary>
        public static void Frame(float step, Action input = null)
        {
            List<MonoBehaviour> starting;
            while ((starting = behaviours.Where(b => b.gameObject.live && b.enabled && !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour b in starting)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (KeyValuePair<GameObject, Collider> contact in contacts.ToList())
                if (contact.Key.live) SendAll(contact.Key, "OnTriggerStay", contact.Value);
            if (input != null) input();
            Time.deltaTime = step * Time.timeScale;
            scaledTime += Time.deltaTime;
            realTime += step;
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.gameObject.live && b.enabled && b.started) Send(b, "Update");
            foreach (Call call in invokes.Where(c => c.due <= scaledTime).OrderBy(c => c.due).ToList())
            {
                invokes.Remove(call);
                Send(call.owner, call.method);
            }
            foreach (Routine routine in routines.Where(r => r.Due).ToList())
                if (routines.Remove(routine)) Run(routine);
            if (pending != null) Load(pending);
        }

        /// <summary>A collider comes into (or leaves) a trigger; while it stays, each frame sends OnTriggerStay.</summary>
        public static void Contact(GameObject trigger, Collider other, bool enters)
        {
            KeyValuePair<GameObject, Collider> contact = new KeyValuePair<GameObject, Collider>(trigger, other);
            if (enters) contacts.Add(contact); else contacts.Remove(contact);
            SendAll(trigger, enters ? "OnTriggerEnter" : "OnTriggerExit", other);
        }

        internal static void Refresh(GameObject o)
        {
            bool now = loaded && o.activeInHierarchy;
            if (now == o.live) return;
            o.live = now;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                if (now) Wake(b);
                else routines.RemoveAll(r => r.owner == b);
            for (int i = 0; i < o.transform.childCount; i++)
                Refresh(o.transform.GetChild(i).gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled) Send(b, "OnEnable");
        }

        internal static void Run(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            WaitForSecondsRealtime real = routine.body.Current as WaitForSecondsRealtime;
            WaitForSeconds scaled = routine.body.Current as WaitForSeconds;
            routine.realtime = real != null;
            // Any other yield, null included, is due at once, so a coroutine started before the
            // frame's coroutine step resumes in that same frame. Unity resumes a coroutine that
            // yielded null on the next frame.
            routine.until = real != null ? realTime + real.seconds : scaledTime + (scaled != null ? scaled.seconds : 0f);
            routines.Add(routine);
        }

        static void SendAll(GameObject target, string message, Collider other)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, message, other);
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(b.GetType(), message);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Acts at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
}
