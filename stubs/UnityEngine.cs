// Stand-in for the Unity engine (UnityEngine), which doesn't run here: only the members the scripts call,
// and Engine, the frame loop with which the example plays Unity's part. Nothing is drawn, simulated or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        private string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static void Destroy(Object obj, float t = 0f) {
            Engine.dying.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static T[] FindObjectsOfType<T>() where T : Component {
            return GameObject.live.SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity's SendMessage takes one optional value and by default logs an error when no
        /// component has the method. This stub passes any number of arguments, calls only methods
        /// whose parameter count matches them, and stays silent otherwise.
        /// </summary>
        public void SendMessage(string methodName, params object[] args) {
            foreach (Component component in components.ToArray()) {
                Engine.Call(component, methodName, args);
            }
        }

        /// <summary>
        /// This stub matches the whole name only; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) {
            return live.Find(g => g.name == name);
        }

        /// <summary>
        /// Any tag string is accepted here and a miss gives null; Unity throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) {
            return live.Find(g => g.tag == tag);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform : Component {
        private Vector3 euler;
        public Vector3 position;
        public Transform parent;
        public Vector3 localEulerAngles { get { return euler; } set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); } }
        public Vector3 forward { get { return Along(new Vector3(0, 0, 1)); } }

        public void Rotate(Vector3 eulerAngles) {
            localEulerAngles = euler + eulerAngles;
        }

        public void Translate(Vector3 translation) {
            position += Along(translation);
        }

        public bool IsChildOf(Transform ancestor) {
            for (Transform t = this; t != null; t = t.parent) {
                if (t == ancestor) return true;
            }
            return false;
        }

        /// <summary>
        /// Only the yaw (euler.y) turns the vector here, so forward and Translate ignore pitch and
        /// roll; Unity applies the full rotation.
        /// </summary>
        private Vector3 Along(Vector3 v) {
            float yaw = euler.y * Mathf.Deg2Rad, sin = (float)Math.Sin(yaw), cos = (float)Math.Cos(yaw);
            return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
        }

        private static float Wrap(float angle) {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    public class Rigidbody : Component { }
    public class Collider : Component { }
    public class Collision { }
    public class AnimationClip : Object { }

    public class Animation : Component {
        public AnimationClip clip;

        public bool Play() {
            return clip != null;
        }
    }

    public class AudioSource : Component {
        public float volume = 1f;

        public void Play() {
            Console.WriteLine("Sound: the AudioSource on " + name + " played (no sound device here)");
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b) {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public static class Mathf {
        public const float Deg2Rad = (float)Math.PI / 180f;

        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        // As Lerp, but the short way round: a and b are angles in degrees.
        public static float LerpAngle(float a, float b, float t) {
            // An exact half turn goes the negative way here (b - a = 180 gives -180), where
            // Unity's LerpAngle goes +180.
            return Lerp(a, a + ((b - a) % 360f + 540f) % 360f - 180f, t);
        }
    }

    public static class Random {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }

        public static float Range(float min, float max) {
            return min + (max - min) * random.Next((1 << 24) + 1) / (float)(1 << 24);
        }
    }

    public static class Time {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) {
            return down.Contains(key);
        }
    }

    public static class Application {
        // The scenes of the build, each made in code by whoever plays Unity's part.
        public static Dictionary<string, Action> levels = new Dictionary<string, Action>();

        public static void LoadLevel(string name) {
            if (!levels.ContainsKey(name)) {
                Console.WriteLine("Level '" + name + "' couldn't be loaded: it is not in the build");
                return;
            }
            Console.WriteLine("Loading level " + name);
            GameObject.live.Clear();
            Engine.dying.Clear();
            levels[name]();
        }
    }

    // Not Unity's API: the frame loop that Unity's player runs.
    public static class Engine {
        internal static List<KeyValuePair<Object, float>> dying = new List<KeyValuePair<Object, float>>();

        public static void PressKey(KeyCode key) {
            Input.down.Add(key);
        }

        public static void Step(float seconds) {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList()) {
                script.started = true;
                if (GameObject.live.Contains(script.gameObject)) Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts) {
                if (GameObject.live.Contains(script.gameObject)) Call(script, "Update");
            }
            Input.down.Clear();
            foreach (KeyValuePair<Object, float> due in dying.Where(d => d.Value <= Time.time).ToList()) {
                dying.Remove(due);
                GameObject gone = due.Key as GameObject;
                if (gone != null) GameObject.live.RemoveAll(g => g.transform.IsChildOf(gone.transform));
                else ((Component)due.Key).gameObject.components.Remove((Component)due.Key);
            }
        }

        internal static void Call(object target, string methodName, object[] args = null) {
            args = args ?? new object[0];
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null && method.GetParameters().Length == args.Length) {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
