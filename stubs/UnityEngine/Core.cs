// Stand-in for Unity's player services and plain components: Time, Input, Application, PlayerPrefs,
// Debug, Screen, Camera, Sprite, SpriteRenderer, Collider2D, Animator, AudioSource, AudioClip, Social.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Input state: the host sets it for one frame through the stand-in-only members.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        private static readonly HashSet<string> buttons = new HashSet<string>();
        private static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        private static readonly HashSet<string> nextButtons = new HashSet<string>();
        public static Vector3 mousePosition;
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        /// <summary>Only in the first frame of a press: a key held on from the last frame is not down again.</summary>
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
        public static bool GetButtonDown(string name) { return buttons.Contains(name); }

        /// <summary>Stand-in only: a key held for the next frame.</summary>
        public static void PressKey(KeyCode key) { nextKeys.Add(key); }
        /// <summary>Stand-in only: "Fire1" down at a screen position for the next frame.</summary>
        public static void PressPointer(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            nextButtons.Add("Fire1");
        }
        internal static void BeginFrame()
        {
            keys.UnionWith(nextKeys);
            buttons.UnionWith(nextButtons);
            nextKeys.Clear();
            nextButtons.Clear();
        }
        internal static void EndFrame()
        {
            lastKeys.Clear();
            lastKeys.UnionWith(keys);
            keys.Clear();
            buttons.Clear();
        }
    }

    public enum RuntimePlatform { LinuxPlayer, OSXPlayer, IPhonePlayer }

    public static class Application
    {
        public static string version = "1.0";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>Set by the host.</summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
        /// <summary>Stand-in only: the host's handler for Quit.</summary>
        public static Action onQuit;
        public static bool isQuitting;
        public static void Quit()
        {
            isQuitting = true;
            onQuit?.Invoke();
        }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, one "key=value" line each.</summary>
    public static class PlayerPrefs
    {
        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int i = line.IndexOf('=');
                    if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                }
            return values;
        }

        private static void Write(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Read().TryGetValue(key, out string v) ? v : defaultValue;
        }
        public static void SetString(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            Write(values);
        }
    }

    public static class Debug
    {
        /// <summary>Stand-in only: where log lines go; none when null.</summary>
        public static Action<string> logger;
        public static void Log(object message) { logger?.Invoke(message == null ? "Null" : message.ToString()); }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    /// <summary>Camera with a fixed mapping: 100 screen pixels to a world unit, the screen centre on the camera.</summary>
    public class Camera : Behaviour
    {
        public const float pixelsPerUnit = 100f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (screen.x - Screen.width / 2f) / pixelsPerUnit, p.y + (screen.y - Screen.height / 2f) / pixelsPerUnit, p.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 p = transform.position;
            return new Vector3((world.x - p.x) * pixelsPerUnit + Screen.width / 2f, (world.y - p.y) * pixelsPerUnit + Screen.height / 2f, world.z - p.z);
        }
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public Rect rect;
        /// <summary>Stand-in only: a blank sprite named after its path.</summary>
        public static Sprite Blank(string name) { return new Sprite { name = name }; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Bounds centred on the object, sized by <see cref="size"/> (world units, or pixels on a canvas).</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(size.x * Mathf.Abs(s.x), size.y * Mathf.Abs(s.y), float.MaxValue));
            }
        }
    }
    public class BoxCollider2D : Collider2D { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Keeps its parameters; no controller runs, so it stays in its entry state.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = "Entry" }; }
    }



    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        private bool playing;
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip shot, float volumeScale = 1f) { }
    }

}

namespace UnityEngine.SocialPlatforms
{
    using System;

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = signInSucceeds;
                callback(authenticated);
            }
        }

        /// <summary>Stand-in only: sign-in succeeds unless a test turns this off.</summary>
        public static bool signInSucceeds = true;
        public static ILocalUser localUser { get; } = new LocalUser();
    }
}
