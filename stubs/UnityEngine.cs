// Stand-in for the Unity engine: not the engine, only the classes and members that the scripts in
// src/ call, doing their work in plain C#. The player loop that runs them is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.Advertisements { }
namespace UnityEngine.SceneManagement { }

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Turning an object off calls no OnDisable here, unlike Unity. Turning it on calls
            // OnEnable only on this object's own enabled scripts, while Unity also enables the
            // scripts of children that become active.
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Player.Enable(this);
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();

        public void SendMessage(string methodName, object value, SendMessageOptions options) => Player.Send(gameObject, methodName, value);

        /// <summary>
        /// Only a null reference converts to false here, whereas Unity also gives false for an
        /// object that has been destroyed.
        /// </summary>
        public static implicit operator bool(Component component) => component is not null;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Transform parent { get; set; }
        public Transform root => parent == null ? this : parent.root;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Deg, MathF.Atan2(d.x, d.z) / Deg, 0);
        }

        // Turns the direction by eulerAngles as the engine does: about z, then x, then y.
        public Vector3 TransformDirection(Vector3 d)
        {
            float x = eulerAngles.x * Deg, y = eulerAngles.y * Deg, z = eulerAngles.z * Deg;
            float x1 = d.x * MathF.Cos(z) - d.y * MathF.Sin(z), y1 = d.x * MathF.Sin(z) + d.y * MathF.Cos(z);
            float y2 = y1 * MathF.Cos(x) - d.z * MathF.Sin(x), z2 = y1 * MathF.Sin(x) + d.z * MathF.Cos(x);
            return new Vector3(x1 * MathF.Cos(y) + z2 * MathF.Sin(y), y2, z2 * MathF.Cos(y) - x1 * MathF.Sin(y));
        }

        const float Deg = MathF.PI / 180;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class CharacterController : Collider { }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("sound played: " + gameObject.name);
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public enum SendMessageOptions { DontRequireReceiver }

    public enum KeyCode { E, R, Escape }

    public static class Input
    {
        internal static KeyCode? down, up;
        public static bool GetKeyDown(KeyCode key) => down == key;
        public static bool GetKeyUp(KeyCode key) => up == key;
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Kept as key=value lines in the file that the variable PLAYERPREFS names, else in
    // ~/.local/share/car-carrier/PlayerPrefs.txt, so that saved stages outlive the program.
    public static class PlayerPrefs
    {
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS")
            ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "car-carrier", "PlayerPrefs.txt");

        static Dictionary<string, int> Read() => File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
            File.WriteAllLines(Path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static int loadedLevel => Player.Scene;
        public static void LoadLevel(int index) => Player.pending = index;
        /// <summary>
        /// The async load here is the same as LoadLevel: the whole scene opens at the end of the
        /// frame, unlike Unity, which loads in the background over several frames.
        /// </summary>
        public static void LoadLevelAsync(int index) => Player.pending = index;
        public static void OpenURL(string url) => Console.WriteLine("link opened: " + url);
        public static void Quit() => Player.Quit = true;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // Each active collider is a sphere of radius 1 at its object; one that holds the origin
        // is not hit. The nearest hit within maxDistance wins.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            float nearest = float.MaxValue;
            foreach (var collider in Player.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                var c = collider.transform.position - origin;
                float squared = c.x * c.x + c.y * c.y + c.z * c.z;
                float along = (c.x * direction.x + c.y * direction.y + c.z * direction.z) / length;
                float miss = squared - along * along;
                if (squared <= 1 || along <= 0 || miss > 1) continue;
                float distance = along - MathF.Sqrt(1 - miss);
                if (distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public struct Rect
    {
        /// <summary>
        /// Every argument is dropped in this stub, so a Rect holds no position or size, unlike
        /// Unity's.
        /// </summary>
        public Rect(float x, float y, float width, float height) { }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed here, whereas Unity reports the real screen or window.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class GUI
    {
        /// <summary>
        /// Only the text is recorded, with nothing drawn and the position ignored, whereas Unity
        /// draws the label on screen.
        /// </summary>
        public static void Label(Rect position, string text) => Player.Drawn.Add(text);
    }
}
