// Plain stand-in of the Unity engine's GUI, input, application, time, sound and animation:
// no renderer, no sound card and no input device; the host says what is held each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        // transform.position places the texture in screen fractions, pixelInset adds pixels to it.
        public bool HitTest(Vector3 screenPosition) => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUIStyle
    {
        public Font font;
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        static GUISkin current;
        static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
        public static readonly List<string> drawn = new List<string>();

        public static GUISkin skin { get => current ?? defaultSkin; set => current = value; }

        public static void Box(Rect position, string text) => drawn.Add("Box " + position + " " + text);

        // True on the frame the mouse, or the first touch, goes down inside it; GUI y runs from the top.
        public static bool Button(Rect position, string text)
        {
            drawn.Add("Button " + position + " " + text);
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280×720 here, while Unity reports the real window size.
        /// </summary>
        public static int width = 1280, height = 720;
        public static bool showCursor = true;
    }

    public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }
    public enum TouchPhase { Began, Stationary, Ended }
    public enum KeyCode { S }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The left button; on Android and iPhone the same press is the one finger's touch.
    public static class Input
    {
        public static bool buttonHeld;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        static bool wasHeld, pressed, released;

        internal static void NextFrame()
        {
            pressed = buttonHeld && !wasHeld;
            released = !buttonHeld && wasHeld;
            wasHeld = buttonHeld;
        }

        static bool touchScreen => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;

        public static Touch[] touches => touchScreen && (buttonHeld || released)
            ? new[] { new Touch { position = mousePosition, phase = pressed ? TouchPhase.Began : released ? TouchPhase.Ended : TouchPhase.Stationary } }
            : new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// The button number is ignored, so any index answers for the left button. In Unity, 1 and
        /// 2 are the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => buttonHeld;
        public static bool GetMouseButtonDown(int button) => pressed;
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static int loadedLevel;
        public static string loadedLevelName;
        public static bool quitRequested;
        internal static string[] scenes;
        internal static Action<string> build;
        internal static int pending = -1;

        // The scene loads at the end of the frame.
        public static void LoadLevel(int index) => pending = index;

        public static void LoadLevel(string name)
        {
            int index = Array.IndexOf(scenes, name);
            if (index < 0) Console.WriteLine("error: no scene named " + name + " to load");
            else pending = index;
        }

        public static void Quit() => quitRequested = true;
    }

    // Saved progress, kept in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out string value) ? value : defaultValue;
        public static int GetInt(string key) => int.TryParse(GetString(key, "0"), out int value) ? value : 0;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void SetInt(string key, int value) => prefs[key] = value.ToString();
        public static bool HasKey(string key) => prefs.ContainsKey(key);
    }

    // The art is missing: every path gives a blank texture of that name.
    public static class Resources
    {
        /// <summary>
        /// Here any path gives a new blank texture, while Unity's Load returns null for a path it
        /// cannot find.
        /// </summary>
        public static Object Load(string path) => new Texture2D { name = path };
    }

    public static class Time
    {
        public static float timeScale = 1, time;
        /// <summary>
        /// A fixed 0.02 s a frame times timeScale, while Unity's deltaTime follows the real time
        /// between frames.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public int oneShots;
        public AudioClip lastOneShot;

        public void PlayOneShot(AudioClip clip)
        {
            oneShots++;
            lastOneShot = clip;
        }
    }

    public class Animation : Behaviour
    {
        public string playing;
        public void Play(string animation) => playing = animation;
        public void Stop() => playing = null;
    }
}
