// A plain stand-in for the Unity engine: only what the scripts and the host call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public bool destroyed;
        /// <summary>
        /// This stub only sets a flag and leaves the object in GameObject.live. Unity removes the
        /// object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => obj.destroyed = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag, transform = { position = position }, components = original.components.ConvertAll(c => (Component)c.MemberwiseClone()) };
            foreach (var k in copy.components)
            {
                k.gameObject = copy;
                // fields pointing at the prefab's components point at the copy's
                foreach (var f in k.GetType().GetFields())
                {
                    int i = original.components.IndexOf(f.GetValue(k) as Component);
                    if (i >= 0)
                    {
                        f.SetValue(k, copy.components[i]);
                    }
                }
            }
            GameObject.live.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> live = new();
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new();
        public List<Component> components = new();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// The delay is ignored and the method runs at once. Unity calls it after the given number
        /// of seconds.
        /// </summary>
        public void Invoke(string methodName, float time) => SendMessage(methodName);

        public void SendMessage(string methodName, object value = null) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, value == null ? null : new[] { value });
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Sprite
    {
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 up => new() { y = 1 };
        public static Vector2 left => new() { x = -1 };
        public static Vector2 operator *(Vector2 a, float d) => new() { x = a.x * d, y = a.y * d };
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public enum KeyCode { None, Space }

    public static class Input
    {
        public static KeyCode keyDown;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quit;
        public static void Quit() => quit = true;
    }
}

namespace UnityEngine.UI
{
    public class Image
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string asked;
        /// <summary>
        /// This stub only records the name for Host to load. Unity loads the scene itself.
        /// </summary>
        public static void LoadScene(string sceneName) => asked = sceneName;
    }
}
