// The host's part of the start: a fresh run, the first scene, and the player's input passed on as
// commands (see README); it prints what the game logs and every label that changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using BackEnd;
using EasyMobile;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Play
{
    public static class Host
    {
        static readonly Assembly game = typeof(GameManager).Assembly;
        static Dictionary<Text, string> shown = new Dictionary<Text, string>();
        static readonly List<KeyValuePair<GameObject, GameObject>> contacts = new List<KeyValuePair<GameObject, GameObject>>();

        /// <summary>A fresh run of the game: the engine, the server, the store and sign-in as on a new start.</summary>
        public static void Reset()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Engine.Reset();
            BackendConsole.Reset();
            TestStore.Reset();
            PlayGamesPlatform.Reset();
            RewardBasedVideoAd.Reset();
            NotificationManager.Scheduled.Clear();
            Sharing.Shared.Clear();
            contacts.Clear();
            shown.Clear();
            // A new process starts with the scripts' static fields empty.
            foreach (Type t in game.GetTypes())
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters) f.SetValue(null, null);
            Engine.Scenes = Scenes.Build;
        }

        /// <summary>Loads the first scene (or the one named), as starting the game does.</summary>
        public static void Start(string scene = "Intro")
        {
            Engine.LoadScene(scene);
            PrintChanged();
        }

        /// <summary>The scene's component of that type (an active one first).</summary>
        public static T Find<T>() where T : Component
        {
            return (T)Find(typeof(T).Name);
        }

        static Component Find(string typeName)
        {
            Type type = game.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()).FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
            if (type == null) throw new ArgumentException("no component type " + typeName);
            Object[] all = Object.FindObjectsOfType(type);
            Component found = all.Cast<Component>().OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault();
            if (found == null) throw new ArgumentException("the scene holds no " + typeName);
            return found;
        }

        /// <summary>A button's click: calls the public method on the scene's component, then one frame runs.</summary>
        public static void Tap(string target, string arg = null)
        {
            Engine.StartPending();
            string[] parts = target.Split('.');
            Component c = Find(parts[0]);
            // An event-system handler (OnDrag...) gets the pointer's event data, as the event system passes it.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Count(p => p.ParameterType != typeof(PointerEventData)) == (arg == null ? 0 : 1));
            if (m == null) throw new ArgumentException(parts[0] + " has no public method " + parts[1] + (arg == null ? " without" : " with one") + " argument");
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg == null ? new PointerEventData() : Argument(arg, m.GetParameters()[0].ParameterType) };
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Engine.Errors.Add(e.InnerException); Console.WriteLine("Exception: " + e.InnerException); }
            Engine.Frame();
        }

        static object Argument(string arg, Type type)
        {
            try { return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new ArgumentException("'" + arg + "' does not convert to " + type.Name);
            }
        }

        /// <summary>Types into the Text held in that field (an input box), or drags the Slider held there to that value.</summary>
        public static void Type(string target, string text)
        {
            Engine.StartPending();
            string[] parts = target.Split('.');
            Component c = Find(parts[0]);
            object held = c.GetType().GetField(parts[1]).GetValue(c);
            if (held is Slider) ((Slider)held).value = (float)Argument(text, typeof(float));
            else ((Text)held).text = text;
        }

        /// <summary>Seconds of frames; trigger contacts stay during them and end after.</summary>
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Engine.FrameStep - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                foreach (var c in contacts.ToList()) Deliver(c.Key, c.Value, "OnTriggerStay");
                Engine.Frame();
            }
            foreach (var c in contacts.ToList()) Deliver(c.Key, c.Value, "OnTriggerExit");
            contacts.Clear();
        }

        /// <summary>A trigger contact between the component's object and a scene object named other (or a new one tagged other).</summary>
        public static void Touch(string typeName, string other)
        {
            Engine.StartPending();
            GameObject a = Find(typeName).gameObject;
            GameObject b = Engine.Objects.FirstOrDefault(o => o.name == other && o.activeInHierarchy && o != a);
            if (b == null)
            {
                b = new GameObject(other) { tag = other };
                b.transform.position = a.transform.position;
            }
            contacts.Add(new KeyValuePair<GameObject, GameObject>(a, b));
            Deliver(a, b, "OnTriggerEnter");
            Engine.Frame();
        }

        // A contact holds only while both objects are active: a hidden one neither touches nor is touched.
        static void Deliver(GameObject a, GameObject b, string message)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy) return;
            Engine.SendToObject(a, message, ColliderOf(b));
            Engine.SendToObject(b, message, ColliderOf(a));
        }

        static Collider ColliderOf(GameObject go)
        {
            return go.GetComponent<Collider>() ?? go.AddComponent<Collider>();
        }

        public static void Stick(float x, float y)
        {
            Engine.StartPending();
            Find<Joystick>().Hold(x, y);
            Engine.Frame();
        }

        public static void Key(string name, bool down)
        {
            Engine.StartPending();
            if (down) Input.Press(name); else Input.Release(name);
            Engine.Frame();
        }

        /// <summary>The game server's clock moves that many hours on.</summary>
        public static void Later(double hours)
        {
            BackendConsole.ServerTimeOffset += TimeSpan.FromHours(hours);
        }

        /// <summary>Every active label with its text.</summary>
        public static IEnumerable<Text> Shown()
        {
            return Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Where(t => t.isActiveAndEnabled && t.text != "");
        }

        /// <summary>Runs one command line and prints the labels it showed or changed.</summary>
        public static void Run(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return;
            string rest = line.Trim().Substring(w[0].Length).Trim();
            switch (w[0])
            {
                case "tap": Tap(w[1], w.Length > 2 ? w[2] : null); break;
                case "type": Type(w[1], w.Length > 2 ? w[2] : ""); break;
                case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "touch": Touch(w[1], w[2]); break;
                case "mouse": Engine.StartPending(); Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0); break;
                case "stick": Stick(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "key": Key(rest, true); break;
                case "release": Key(rest, false); break;
                case "scene": Engine.LoadScene(rest); break;
                case "open": (Engine.Objects.FirstOrDefault(o => o.name == rest) ?? throw new ArgumentException("no object " + rest)).SetActive(true); break;
                case "close": Named(rest).SetActive(false); break;
                case "device": Engine.DeviceId = rest; break;
                case "network": BackendConsole.ConnectionLost = rest == "off"; break;
                case "later": Later(double.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "show":
                    foreach (Text t in Shown()) Console.WriteLine(Line(t));
                    return;
                case "look": Look(rest); return;
                default: Console.WriteLine("commands: tap Type.Method [arg] | type Type.field text | wait S | touch Type other | mouse X Y | stick X Y | key Name | release Name | show | scene Name | open Name | close Name | device Id | network off|on | later H | look Name"); return;
            }
            PrintChanged();
        }

        static void PrintChanged()
        {
            Dictionary<Text, string> now = Shown().ToDictionary(t => t, Line);
            foreach (var t in now)
            {
                string before;
                if (!shown.TryGetValue(t.Key, out before) || before != t.Value) Console.WriteLine(t.Value);
            }
            shown = now;
        }

        static string Line(Text t)
        {
            return "  " + t.name + ": " + t.text.Replace("\n", " / ") + (t.fontStyle == FontStyle.Bold ? " (bold)" : "");
        }

        /// <summary>The scene object of that name (the active one first).</summary>
        static GameObject Named(string name)
        {
            return Engine.Objects.Where(x => x.name == name).OrderBy(x => x.activeInHierarchy ? 0 : 1).FirstOrDefault() ?? throw new ArgumentException("no object " + name);
        }

        /// <summary>The scene object of that name: shown or hidden, where, what it looks like, a slider's value and whether its sound plays.</summary>
        static void Look(string name)
        {
            GameObject o = Named(name);
            string line = "  " + name + ": " + (o.activeInHierarchy ? "shown" : "hidden") + " at " + o.transform.position;
            Image image = o.GetComponent<Image>();
            if (image != null) line += ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
            Camera camera = o.GetComponent<Camera>();
            if (camera != null) line += ", size " + camera.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture);
            Slider slider = o.GetComponent<Slider>();
            if (slider != null) line += ", value " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
            AudioSource sound = o.GetComponent<AudioSource>();
            if (sound != null) line += sound.isPlaying ? ", playing" : ", not playing";
            if (o.transform.parent != null) line += ", child " + (o.transform.GetSiblingIndex() + 1) + " of " + o.transform.parent.childCount;
            Console.WriteLine(line);
        }
    }
}
