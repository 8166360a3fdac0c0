// Stand-in for the parts of the Unity engine that the game's scripts call; Unity can't run here.
// Plain: objects live in one list (the scene), nothing is drawn, and PlayerLoop.PlayFrame plays
// what the engine would do in one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            // Only a null check here; Unity's operator is also false for destroyed objects.
            return o != null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject o in GameObject.scene)
            {
                if (o.activeSelf && o.GetComponent<T>() != null)
                {
                    return o.GetComponent<T>();
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Object
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Returns void, unlike Unity, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(new PlayerLoop.Routine { owner = this, body = routine });
        }

        internal MethodInfo Method(string method)
        {
            return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal void Call(string method, params object[] args)
        {
            Method(method)?.Invoke(this, args.Length == 0 ? null : args);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T GetComponent<T>() where T : Object
        {
            return (T)(Object)components.Find(c => c is T);
        }

        public void SendMessage(string method, object value = null)
        {
            // Only the first component with the method is called, while Unity's SendMessage calls
            // it on every MonoBehaviour of the object that has it.
            MonoBehaviour receiver = (MonoBehaviour)components.Find(c => c is MonoBehaviour b && b.Method(method) != null);
            if (receiver == null)
            {
                Debug.Log("SendMessage " + method + " has no receiver!");
                return;
            }
            receiver.Call(method, value == null ? new object[0] : new[] { value });
        }
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only the child lists change: each position is a world value kept by its own
                // object, so moving a parent leaves its children in place, unlike Unity.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Moves along the world axes; the objects that the scripts move are not rotated.
        public void Translate(Vector3 translation)
        {
            position += translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string step in path.Split('/'))
            {
                found = found?.children.Find(c => c.gameObject.name == step);
            }
            return found;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        // Turns about z, then x, then y, as the engine does; angles in degrees.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion { x = ax * s, y = ay * s, z = az * s, w = (float)Math.Cos(half) };
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion
            {
                x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z
            };
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws when min is greater than max; Unity's Mathf.Clamp does not throw.
            return Math.Clamp(value, min, max);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // Whole numbers from min up to, not including, max.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Fixed here, unlike Unity, where the version comes from the build settings.
        /// </summary>
        public static readonly string version = "1.0";

        public static void OpenURL(string url)
        {
            // Only logs the address, where Unity opens it in the browser.
            Debug.Log("OpenURL " + url);
        }
    }

    // Kept in memory; read at first use from the file that PLAYERPREFS_FILE names, written there on Save().
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                    if (File.Exists(file))
                    {
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                        {
                            prefs[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
                        }
                    }
                }
                return prefs;
            }
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
            if (!string.IsNullOrEmpty(file))
            {
                File.WriteAllText(file, JsonSerializer.Serialize(Prefs));
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The network is the folder that WWW_ROOT names: http://host/path reads WWW_ROOT/host/path.
    public class WWW
    {
        public string text;
        public string error;

        public WWW(string url)
        {
            // The answer is ready when the constructor returns; Unity's WWW loads in the
            // background and must be waited on.
            Uri uri = new Uri(url);
            string root = Environment.GetEnvironmentVariable("WWW_ROOT");
            string file = string.IsNullOrEmpty(root) ? null : Path.Combine(root, (uri.Host + uri.AbsolutePath).TrimEnd('/'));
            if (File.Exists(file))
            {
                text = File.ReadAllText(file);
            }
            else
            {
                error = "Cannot resolve destination host";
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Only logs the clip's name, where Unity plays the sound.
            Debug.Log("AudioSource " + name + " plays " + clip?.name);
        }
    }

    // The engine's frame: Start once before the first Update, FixedUpdate, Update, then coroutines,
    // for the objects of the scene that are active.
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int resumeAfterFrame;
        }

        static List<Routine> routines = new List<Routine>();
        static double now;
        static int frame;

        public static void PlayFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            frame++;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject o in GameObject.scene.ToArray())
            {
                if (o.activeSelf)
                {
                    behaviours.AddRange(o.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c));
                }
            }
            foreach (MonoBehaviour b in behaviours.FindAll(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            // FixedUpdate runs exactly once per frame here; Unity runs it zero or more times a
            // frame to keep a fixed step.
            behaviours.ForEach(b => b.Call("FixedUpdate"));
            behaviours.ForEach(b => b.Call("Update"));
            foreach (Routine r in routines.ToArray())
            {
                // Coroutines of an inactive object pause and resume on reactivation; Unity stops
                // them when the object is deactivated.
                if (r.owner.gameObject.activeSelf && frame > r.resumeAfterFrame && now >= r.resumeAt)
                {
                    routines.Remove(r);
                    Step(r);
                }
            }
        }

        internal static void Step(Routine r)
        {
            if (r.body.MoveNext())
            {
                r.resumeAt = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
                r.resumeAfterFrame = frame;
                routines.Add(r);
            }
        }

        internal static void Clear()
        {
            routines.Clear();
            GameObject.scene.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static void LoadScene(string sceneName)
        {
            // The new scene is empty and takes effect at once; Unity loads the scene's saved
            // objects, and only in the next frame.
            PlayerLoop.Clear();
            active.name = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
