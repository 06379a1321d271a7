// Stand-in for Unity (UnityEngine and UnityEngine.UI), which these machines lack: only the members
// that the scripts, the example and the tests call, so that the scripts compile and run outside the
// engine. It is no engine: nothing here renders, collides or schedules frames; the host's part
// (the example or a test) creates the objects and calls Start, Update and OnTriggerEnter itself.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        // Unity 4's shortcut to the object's Animation.
        public Animation animation { get { return GetComponent<Animation>(); } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component { }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        // Calls the method of that name, private or public, on each component that has one, with
        // value as its argument where it takes one. Exceptions come through unwrapped.
        public void SendMessage(string methodName, object value = null)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, flags);
                if (method == null) continue;
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }

    // No rotation: Translate adds the vector to position.
    public class Transform
    {
        public Vector3 position;
        public void Translate(Vector3 translation) { position = position + translation; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        // t is clamped to 0..1, so a t of 1 or more lands on b.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = t < 0f ? 0f : t > 1f ? 1f : t;
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public static class Time
    {
        // Seconds of the current frame, set by the host's part.
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        // The upper bound is excluded.
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static string GetString(string key) { return strings.TryGetValue(key, out string value) ? value : ""; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void SetString(string key, string value) { strings[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    // Plays nothing: it remembers the clip last played.
    public class Animation : Component
    {
        string clip;
        public void Play(string animation) { clip = animation; }
        public bool IsPlaying(string name) { return clip == name; }
    }

    public class Collider : Component { }

    public class Sprite
    {
        public string name;
    }

    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}
