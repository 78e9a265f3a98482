// Stand-in for the game engine's rendering, animation, sound, camera, GUI and resource parts:
// they keep their values for the host to list; nothing is drawn and no sound is made.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Animation : Behaviour
    {
        public const float Length = 0.25f;
        float left;

        public bool isPlaying => left > 0;
        public void Play(string clip) => left = Length;
        public void Stop() => left = 0;
        internal void Advance(float dt) => left = System.Math.Max(0, left - dt);
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        // The first active camera tagged MainCamera.
        public static Camera main => Engine.objects
            .Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // A screen pixel is one world unit, and the screen's centre is at the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(p.x - Engine.ScreenWidth / 2f + c.x, p.y - Engine.ScreenHeight / 2f + c.y, p.z + c.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / Engine.ScreenWidth + 0.5f, (p.y - c.y) / Engine.ScreenHeight + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - 0.5f) * Engine.ScreenWidth + c.x, (p.y - 0.5f) * Engine.ScreenHeight + c.y, p.z + c.z);
        }
    }

    public static class GUI
    {
        internal static GameObject owner;
        internal static readonly Dictionary<GameObject, string> boxes = new Dictionary<GameObject, string>();

        public static void Box(Rect position, string text) => boxes[owner] = text;

        public static string BoxOf(GameObject go) => boxes.TryGetValue(go, out var t) ? t : null;
    }

    public static class Resources
    {
        // A sprite of that name when Resources/name.png lies beside the program, else null.
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".png");
            return typeof(T) == typeof(Sprite) && File.Exists(file) ? new Sprite(path) as T : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Out.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    // The engine's UI button: a release over its object's collider calls onClick.
    public class Button : MonoBehaviour
    {
        public System.Action onClick;

        void Update()
        {
            if (!Input.GetMouseButtonUp(0)) return;
            var hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider == GetComponent<Collider2D>()) onClick?.Invoke();
        }
    }
}
