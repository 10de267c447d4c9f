// A stand-in for the Unity engine, not Unity: what src/ calls, and frames that send the messages.
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y;
        public Vector3(float x, float y) { this.x = x; this.y = y; }
        public static Vector3 right => new(1, 0);
        public static Vector3 left => new(-1, 0);
        public static Vector3 up => new(0, 1);
        public static Vector3 down => new(0, -1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f);
    }
    public struct Quaternion { public static Quaternion identity; }
    public enum KeyCode { Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow }
    /// <summary>
    /// Fixed at 0.02 here, unlike Unity, where it is the time the last frame took.
    /// </summary>
    public static class Time { public static float deltaTime = 0.02f; }
    public static class Application { public static bool quit; public static void Quit() => quit = true; }
    public static class Input {
        // The keys held in this frame and in the one before.
        public static HashSet<KeyCode> held = new(), before = new();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    }
    // Nothing has a parent here.
    public class Transform { public Vector3 position; public Vector3 localPosition => position; }
    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        // Unity's Object: a clone copies the original's components.
        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
            clone.components.ForEach(c => c.gameObject = clone);
            return clone;
        }
    }
    public class Rigidbody2D : Component { public Vector3 velocity; }
    public class Animator : Component {
        public Dictionary<string, bool> flags = new();
        public string playing;
        public void SetBool(string name, bool value) => flags[name] = value;
        public void Play(string state) => playing = state;
    }
    public class Collision2D { public GameObject gameObject; }
    public class MonoBehaviour : Component { public bool enabled = true; }
    public class GameObject {
        // The scene's objects, in the order they were made.
        public static List<GameObject> scene = new();
        public string name, tag;
        public Transform transform = new();
        public List<Component> components = new();
        internal bool started;
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            if (inScene) scene.Add(this);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => scene.Find(o => o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag).ToArray();
        // Calls a script's own method, private or not, while it is enabled and in the scene.
        public void SendMessage(string method, object arg = null)
        {
            foreach (var s in components.OfType<MonoBehaviour>().ToList()) {
                var m = s.GetType().GetMethod(method, Instance | Public | NonPublic | DeclaredOnly);
                if (m != null && s.enabled && scene.Contains(this)) m.Invoke(s, arg == null ? null : new[] { arg });
            }
        }
    }
    public static class Engine {
        // One frame with these keys held; what it makes joins in the next.
        public static void Frame(HashSet<KeyCode> keys)
        {
            Input.before = Input.held;
            Input.held = keys;
            foreach (var o in GameObject.scene.ToList()) {
                if (!o.started) {
                    o.started = true;
                    o.SendMessage("Awake");
                    o.SendMessage("Start");
                }
                o.SendMessage("Update");
            }
            var bodies = GameObject.scene.Where(o => o.started && o.GetComponent<Rigidbody2D>() != null).ToList();
            foreach (var o in bodies) o.transform.position += o.GetComponent<Rigidbody2D>().velocity * Time.deltaTime;
            foreach (var a in bodies)
                foreach (var b in bodies) {
                    var d = a.transform.position + b.transform.position * -1;
                    // Sent on every frame that the positions are within 1 on both axes, unlike
                    // Unity's OnCollisionEnter2D, which comes once when contact begins.
                    if (a != b && Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1)
                        a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
                }
            // Sent on every frame past these bounds, unlike Unity, which sends it once when no
            // camera sees the renderer any more.
            foreach (var o in GameObject.scene.ToList())
                if (Math.Abs(o.transform.position.x) > 10 || Math.Abs(o.transform.position.y) > 8) o.SendMessage("OnBecameInvisible");
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // The scene loaded last, and the host's builder of scenes.
        public static string loaded;
        public static Action<string> build;
        public static void LoadScene(string name)
        {
            // Loads at once here; Unity loads the scene in the next frame.
            GameObject.scene.Clear();
            loaded = name;
            build(name);
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Component { public string text; }
}
