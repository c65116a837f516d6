// Stand-in for the Unity engine (UnityEngine): time, input, saved preferences, resources, logging
// and the application and device services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; private set; }
        /// <summary>Scaled seconds since the start.</summary>
        public static float time { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value; } }

        internal static void Advance(float step)
        {
            deltaTime = step * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1;
            deltaTime = 0;
            time = 0;
        }
    }

    public struct Touch { }

    public enum KeyCode { None, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow, LeftAlt }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<string> released = new HashSet<string>();
        // The default input manager's buttons and the keys behind them.
        static readonly Dictionary<string, string> buttons = new Dictionary<string, string> { { "Jump", "Space" }, { "Fire2", "LeftAlt" } };

        public static Vector3 mousePosition { get; set; }

        /// <summary>Host side: a key (a KeyCode name) goes down or up before the next frame.</summary>
        public static void Press(string key) { if (held.Add(key)) pressed.Add(key); }
        public static void Release(string key) { if (held.Remove(key)) released.Add(key); }

        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key.ToString()); }

        /// <summary>
        /// The axis jumps straight to -1, 0 or 1 from the arrow keys, and any other axis name reads
        /// 0. Unity's default input manager smooths the value and throws for an axis that is not
        /// set up.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            string plus = axisName == "Horizontal" ? "RightArrow" : axisName == "Vertical" ? "UpArrow" : null;
            string minus = axisName == "Horizontal" ? "LeftArrow" : axisName == "Vertical" ? "DownArrow" : null;
            return (held.Contains(plus ?? "") ? 1 : 0) - (held.Contains(minus ?? "") ? 1 : 0);
        }

        public static bool GetButtonDown(string buttonName) { return pressed.Contains(Key(buttonName)); }
        public static bool GetButtonUp(string buttonName) { return released.Contains(Key(buttonName)); }

        /// <summary>
        /// A button with no entry falls back to a key of the same name. Unity throws for a button
        /// that is not set up.
        /// </summary>
        static string Key(string buttonName)
        {
            string key;
            return buttons.TryGetValue(buttonName, out key) ? key : buttonName;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Saved preferences, in memory for the run; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Reads the files of the Resources folder beside the game's assembly.</summary>
    public static class Resources
    {
        /// <summary>
        /// Only TextAsset loads in this stub, and any other type gives null. Unity also loads
        /// prefabs, sprites and other assets.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0 || typeof(T) != typeof(TextAsset)) return null;
            return (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(files[0]) };
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>
        /// This is logged as a plain message here. Unity marks it as an error.
        /// </summary>
        public static void LogError(object message) { Log(message); }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Console.WriteLine("[open " + url + "]");
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Console.WriteLine("[quit]");
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Engine.DeviceId; } }
    }

    public static class AudioListener
    {
        /// <summary>
        /// This starts at 0 in this stub and drives no sound. In Unity it starts at 1.
        /// </summary>
        public static float volume { get; set; }
    }

    public static class RenderSettings
    {
        public static Material skybox = new Material();
    }

    /// <summary>The social platform in use; Play Games makes itself the active one when activated.</summary>
    public static class Social
    {
        static readonly ISocialPlatform none = new NoPlatform();
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return (Active ?? none).localUser; } }

        // Without an activated platform no one can sign in.
        sealed class NoPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }
}
