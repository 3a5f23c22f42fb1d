// A plain stand-in for the Unity engine, not Unity itself: only the members that the scripts and
// the example call. The host (example/) does Unity's part: it builds objects and calls Awake, Start
// and Update through SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public bool enabled = true;
        public GameObject gameObject { get; } = new GameObject();

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>Calls the named method of this object, private or not, if it has one.</summary>
        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        /// <summary>Runs the coroutine through at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) { activeSelf = value; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HideInInspectorAttribute : Attribute { }
    public class SerializeFieldAttribute : Attribute { }
    public class AddComponentMenuAttribute : Attribute { public AddComponentMenuAttribute(string menuName) { } }

    public class Sprite { }
    public class AudioClip { }

    public class AudioSource
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator
    {
        public void Play(string stateName) { }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Time
    {
        /// <summary>Set by the host for each frame.</summary>
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The keys that the host marks as pressed in this frame.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public Vector2 size;
    }

    public class RectTransform
    {
        public Vector2 sizeDelta;
        public Rect rect { get { return new Rect { size = sizeDelta }; } }
    }

    public struct UILineInfo
    {
        public int startCharIdx;
    }

    public struct TextGenerationSettings
    {
        public Vector2 generationExtents;
        public int fontSize;
    }

    public class TextGenerator
    {
        public IList<UILineInfo> lines { get; } = new List<UILineInfo>();

        /// <summary>
        /// Lays the text out, every character as wide as the font size: a line ends after '\n', or
        /// wraps after the last space that fits.
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            int fits = Math.Max(1, (int)(settings.generationExtents.x / settings.fontSize));
            int start = 0;
            lines.Clear();
            lines.Add(new UILineInfo());
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\n' || i - start == fits)
                {
                    int end = str[i] == '\n' ? i : str.LastIndexOf(' ', i, i - start + 1);
                    start = end >= start ? end + 1 : i;
                    lines.Add(new UILineInfo { startCharIdx = start });
                }
            }
            return true;
        }
    }

    public delegate void AndroidJavaRunnable();

    /// <summary>
    /// Stands for a device: UnityPlayer's "currentActivity" runs "runOnUiThread" at once, and
    /// android.widget.Toast's "makeText" gives a toast whose "show" writes its text to standard output.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string className;
        readonly object text;

        public AndroidJavaObject(string className, object text = null)
        {
            this.className = className;
            this.text = text;
        }

        public T GetStatic<T>(string fieldName)
        {
            bool activity = className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity";
            return (T)(object)(activity ? new AndroidJavaObject("android.app.Activity") : null);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            bool toast = className == "android.widget.Toast" && methodName == "makeText";
            return (T)(object)(toast ? new AndroidJavaObject(className, args[1]) : null);
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
            {
                ((AndroidJavaRunnable)args[0])();
            }
            else if (methodName == "show")
            {
                Console.WriteLine(text);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
