// Stand-in for the Unity engine, which cannot run here (shared/HOST.md): only the members that
// src/ calls, and Engine, the frame loop that the host drives. Art is only a name, a sound only
// its volume.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

        public static void Destroy(Object obj, float seconds = 0)
        {
            Engine.doomed.Add((obj, Engine.clock + seconds));
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform;
        internal bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This only sets the flag, while Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string method, object arg = null)
        {
            if (components.ToList().Count(c => c.Call(method, arg)) == 0)
            {
                Debug.LogError("SendMessage " + method + " has no receiver!");
            }
        }

        /// <summary>
        /// This finds an inactive object too, unlike Unity, which returns only an active one.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        internal const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public GUIText guiText => GetComponent<GUIText>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Calls a message method, public or not, as Unity does; false when there is none.
        internal bool Call(string method, object arg = null)
        {
            var found = GetType().GetMethod(method, anyMethod);
            found?.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { arg });
            return found != null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string method)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(method, anyMethod).Invoke(this, null));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yield other than WaitForSeconds is due at once, so a routine that yields
                // null in Update resumes later in that same frame, unlike Unity, which waits for
                // the next frame.
                Engine.routines.Add((this, routine, Engine.clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public struct Vector2
    {
        public float x, y;

        public static Vector2 zero => default;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    // Mass 1; the scene may set gravityScale.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        // A force over one step.
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Engine.step, velocity.y + force.y * Engine.step);

        /// <summary>
        /// No collision is checked here, and the body moves once per frame, unlike Unity's physics,
        /// which collides bodies and steps in fixed time steps.
        /// </summary>
        internal void Step()
        {
            velocity.y -= 9.81f * gravityScale * Time.deltaTime;
            transform.Translate(velocity.x * Time.deltaTime, velocity.y * Time.deltaTime, 0);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void Play()
        {
            // Nothing sounds here.
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
    }

    // Orthographic, 5 units from the centre to the top edge of the screen.
    public class Camera : Behaviour
    {
        public static Camera main;

        void Awake() => main = this;

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var centre = transform.position;
            return new Vector3((point.x - centre.x) * Screen.height / 10 + Screen.width / 2f, (point.y - centre.y) * Screen.height / 10 + Screen.height / 2f, point.z - centre.z);
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter
    }

    public class RectOffset
    {
        public int left;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public RectOffset padding = new RectOffset();
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    // Keeps what OnGUI draws; a button is pressed in the frame in which the host names it.
    public static class GUI
    {
        public static GUISkin skin;
        internal static List<string> drawn = new List<string>();
        internal static string pressed;

        public static bool Button(Rect position, string text) => Draw("button " + text) && text == pressed;

        public static void Label(Rect position, string text) => Draw("label " + text);

        public static void DrawTexture(Rect position, Texture2D image) => Draw("texture " + image.name);

        internal static bool Draw(string item)
        {
            drawn.Add(item);
            return true;
        }
    }

    public static class GUILayout
    {
        /// <summary>
        /// Layout is ignored in this stub: Unity places the area's controls by its rectangle and
        /// style, while these calls do nothing.
        /// </summary>
        public static void BeginArea(Rect area)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginHorizontal(string style)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void Box(string text) => GUI.Draw("box " + text);

        public static bool Button(Texture2D image) => GUI.Button(default, image.name);

        public static void Label(string text) => GUI.Label(default, text);
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values here, unlike Unity, where they give the device's screen size.
        /// </summary>
        public const int width = 800, height = 480;
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    public enum TouchPhase
    {
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    // Set by the host for one frame: a key that goes down and up, or taps that end.
    public static class Input
    {
        internal static KeyCode? key;
        internal static int taps;

        public static int touchCount => taps;

        /// <summary>
        /// Up and down are both true in the one frame the host sets, while Unity reports the press
        /// and the release in the frames where each happens.
        /// </summary>
        public static bool GetKeyUp(KeyCode code) => key == code;

        public static bool GetKeyDown(KeyCode code) => key == code;

        /// <summary>
        /// This ignores the index and always gives an ended touch, while Unity gives each touch its
        /// own phase.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Ended };
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name) => Engine.pending = name;
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// This is a fixed 0.02 s scaled by timeScale, while Unity measures the real time of the
        /// frame.
        /// </summary>
        public static float deltaTime => Engine.step * timeScale;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Mathf
    {
        public static float SmoothStep(float from, float to, float t)
        {
            t = Math.Clamp(t, 0, 1);
            t = t * t * (3 - 2 * t);
            return from + (to - from) * t;
        }
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        public static float value => (float)numbers.NextDouble();
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            // No device here: it says so.
            Console.WriteLine("Handheld: vibrate");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Forwards to the active platform.
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser => Active.localUser;

        public static void ReportProgress(string id, double progress, Action<bool> callback) => Active.ReportProgress(id, progress, callback);

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, unlike Unity, which adds that component when this one is added.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    // Not Unity's: the player loop. One 0.02 s frame of the loaded scene, and the loading of scenes,
    // whose objects the host builds.
    public static class Engine
    {
        internal const float step = 0.02f;
        // The game's clock moves by deltaTime, so nothing falls due while timeScale is 0.
        internal static double clock;
        internal static string pending;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static List<(Object target, double due)> doomed = new List<(Object, double)>();
        public static Action<string> build;

        public static void Load(string name)
        {
            objects.ToList().ForEach(Kill);
            routines.Clear();
            doomed.Clear();
            pending = null;
            Application.loadedLevelName = name;
            build(name);
            Frame();
        }

        public static void Frame()
        {
            clock += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
            {
                body.Step();
            }
            Behaviours().ForEach(b => b.Call("Update"));
            // A small margin keeps the sum of 0.02 steps from missing a due time.
            foreach (var routine in routines.Where(r => r.due <= clock + 1e-4 || !r.owner).ToList())
            {
                routines.Remove(routine);
                if (routine.owner)
                {
                    routine.owner.StartCoroutine(routine.routine);
                }
            }
            GUI.drawn.Clear();
            Behaviours().ForEach(b => b.Call("OnGUI"));
            foreach (var doom in doomed.Where(d => d.due <= clock + 1e-4).ToList())
            {
                doomed.Remove(doom);
                Kill(doom.target);
            }
            Input.key = null;
            Input.taps = 0;
            GUI.pressed = null;
            if (pending != null)
            {
                Load(pending);
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Kill(Object target)
        {
            target.destroyed = true;
            if (target is GameObject gone)
            {
                gone.components.ForEach(c => c.destroyed = true);
                objects.Remove(gone);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string id, double progress, Action<bool> callback);

        void ReportScore(long score, string board, Action<bool> callback);
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}
