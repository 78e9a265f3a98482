// Stand-in for the game engine's player loop and scene loader: the host registers scenes, loads
// the first one, feeds input and runs frames of 0.02 s. Not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal class LoadedScene
    {
        public string name;
        public int buildIndex;
    }

    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public const int ScreenWidth = 1280, ScreenHeight = 720;

        public static TextWriter Out = Console.Out;
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<LoadedScene> loaded = new List<LoadedScene>();
        internal static LoadedScene active, building;
        static readonly Dictionary<string, (int index, Action build)> registry = new Dictionary<string, (int, Action)>();
        static readonly List<Action> pending = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void AddScene(string name, int buildIndex, Action build) => registry[name] = (buildIndex, build);

        // Clears every loaded object, the input, the kept prefs and the ad state.
        public static void Reset()
        {
            foreach (var go in objects.ToList()) Remove(go);
            loaded.Clear();
            pending.Clear();
            active = building = null;
            QuitRequested = false;
            Input.Clear();
            Input.axis = 0;
            PlayerPrefs.values = null;
            AppodealAds.Unity.Api.Appodeal.Reset();
        }

        public static void Start(string scene)
        {
            Load(scene, false);
            Flush();
        }

        public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy);

        public static IEnumerable<string> Scenes => loaded.Select(s => s == active ? s.name + " (active)" : s.name);

        // The last made active object of that name, or null.
        public static GameObject Find(string name) => objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);

        public static void SetMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        public static void Press() => Input.down = true;
        public static void Release() => Input.up = true;
        public static void HoldAxis(float value) => Input.axis = value;
        public static void PressJump() => Input.jump = true;
        public static void PressKey(KeyCode key) => Input.key = key;

        public static Vector2 WorldToScreen(Vector3 p)
        {
            var cam = Camera.main.transform.position;
            return new Vector2(p.x - cam.x + ScreenWidth / 2f, p.y - cam.y + ScreenHeight / 2f);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--) Frame();
        }

        // Start, FixedUpdate, the physics step, Update and OnGUI, then animations advance, then the
        // destroys and scene loads asked for, in order.
        public static void Frame()
        {
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts)
                if (Live(s) && !s.started) { s.started = true; Send(s, "Start"); }
            // FixedUpdate runs exactly once per 0.02 s frame, whereas Unity runs it on its own
            // fixed timestep, zero or more times per rendered frame.
            Each(scripts, "FixedUpdate");
            Physics2D.Step();
            Each(scripts, "Update");
            GUI.boxes.Clear();
            // OnGUI is sent once per frame here, and the boxes it draws stay until the next frame
            // clears them; Unity sends it several times per frame, once for each GUI event such as
            // layout and repaint.
            foreach (var s in scripts)
                if (Live(s) && s.started) { GUI.owner = s.gameObject; Send(s, "OnGUI"); }
            foreach (var a in objects.SelectMany(o => o.components.OfType<Animation>()).ToList()) a.Advance(FrameTime);
            Flush();
            Input.Clear();
        }

        static void Each(List<MonoBehaviour> scripts, string message)
        {
            foreach (var s in scripts)
                if (Live(s) && s.started) Send(s, message);
        }

        static bool Live(MonoBehaviour s) => !s.destroyed && s.enabled && s.gameObject.activeInHierarchy;

        internal static void Send(MonoBehaviour s, string message, params object[] args)
        {
            var key = (s.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
                messages[key] = m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(s, args); }
            catch (TargetInvocationException e) { Out.WriteLine("Exception in " + s.GetType().Name + "." + message + ": " + e.InnerException); }
        }

        internal static void Later(Action a) => pending.Add(a);

        static void Flush()
        {
            while (pending.Count > 0)
            {
                var a = pending[0];
                pending.RemoveAt(0);
                a();
            }
        }

        internal static bool IsBuilding(LoadedScene s) => s != null && s == building;

        internal static void Awake(MonoBehaviour s)
        {
            if (s.awoken) return;
            s.awoken = true;
            Send(s, "Awake");
        }

        // Awake for the scripts of an object and its children that are active and not yet awake.
        internal static void AwakeTree(GameObject go)
        {
            if (IsBuilding(go.scene) || !go.activeInHierarchy) return;
            AwakeObject(go);
            foreach (var c in go.transform.children.ToList()) AwakeTree(c.gameObject);
        }

        static void AwakeObject(GameObject go)
        {
            foreach (var s in go.components.OfType<MonoBehaviour>().ToList()) Awake(s);
        }

        internal static void Remove(Object o)
        {
            if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
            var go = (GameObject)o;
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            go.destroyed = true;
            foreach (var comp in go.components) comp.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
        }

        internal static void Load(string name, bool additive)
        {
            if (!registry.TryGetValue(name, out var entry))
            {
                Out.WriteLine("Scene '" + name + "' couldn't be loaded: it is not registered");
                return;
            }
            if (!additive)
                foreach (var s in loaded.ToList()) Unload(s.name);
            var scene = new LoadedScene { name = name, buildIndex = entry.index };
            loaded.Add(scene);
            building = scene;
            entry.build();
            building = null;
            if (!additive || active == null) active = scene;
            Out.WriteLine("[scene] loaded " + name + (additive ? " (additive)" : ""));
            foreach (var go in objects.Where(o => o.scene == scene).ToList())
                if (go.activeInHierarchy) AwakeObject(go);
        }

        internal static void Unload(string name)
        {
            var scene = loaded.Find(s => s.name == name);
            if (scene == null) return;
            foreach (var go in objects.Where(o => o.scene == scene).ToList()) Remove(go);
            loaded.Remove(scene);
            if (active == scene) active = loaded.FirstOrDefault();
            Out.WriteLine("[scene] unloaded " + name);
        }
    }
}
