// Stand-in for the Unity engine's player loop: scenes registered by number and built on load,
// frames of a fixed length, and the message methods of the scripts (OnEnable, Start, Update,
// OnGUI, OnTriggerEnter and the like) found by name and called as the engine calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameLength = 0.02f;
        // Each builds its scene's objects; OnEnable follows once the scene is built.
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        // The labels that OnGUI drew in the last frame.
        public static readonly List<string> Drawn = new List<string>();
        public static int Scene { get; private set; } = -1;
        public static bool Quit;
        internal static int? pending;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wait;
            public int frame;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        public static void Load(int scene)
        {
            routines.Clear();
            Objects.Clear();
            Drawn.Clear();
            Scene = scene;
            Scenes[scene]();
            foreach (var o in Objects.ToList())
                if (o.activeInHierarchy) Enable(o);
            StartScripts();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameLength * Time.timeScale;
            StartScripts();
            foreach (var b in Live())
                if (IsLive(b)) Call(b, "Update", null);
            foreach (var r in routines.ToList())
            {
                if (r.frame == frameCount) continue;
                r.wait -= Time.deltaTime;
                if (r.wait <= 1e-6) Step(r);
            }
            Drawn.Clear();
            foreach (var b in Live())
                if (IsLive(b)) Call(b, "OnGUI", null);
            EndFrame();
        }

        // Opens the scene that LoadLevel asked for during this frame.
        public static void EndFrame()
        {
            if (pending is int scene)
            {
                pending = null;
                Load(scene);
            }
        }

        // A key goes down in one frame and up in the next.
        public static void Key(KeyCode key)
        {
            Input.down = key;
            Frame();
            Input.down = null;
            Input.up = key;
            Frame();
            Input.up = null;
        }

        // Calls the named method on each script of an active object, as SendMessage and the
        // physics do; one that returns IEnumerator runs as a coroutine.
        public static void Send(GameObject target, string name, object value)
        {
            if (!target.activeInHierarchy) return;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                if (Call(b, name, value) is IEnumerator steps) StartCoroutine(b, steps);
        }

        // Calls a method as the engine does: an exception is printed and the frame goes on.
        public static object Call(MonoBehaviour script, string name, object value)
        {
            var method = Method(script.GetType(), name);
            if (method == null) return null;
            try
            {
                return method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + script.GetType().Name + "." + name + ")");
                return null;
            }
        }

        // Start runs once, before a script's first Update: for a new scene, as soon as it is built.
        static void StartScripts()
        {
            foreach (var b in Live())
                if (!b.started && IsLive(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
        }

        internal static void Enable(GameObject target)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled) Call(b, "OnEnable", null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + r.owner.GetType().Name + ")");
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
            r.frame = frameCount;
        }

        static List<MonoBehaviour> Live() => Objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        static bool IsLive(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }
    }
}
