// Stand-in for the Unity engine (UnityEngine): the player loop, coroutines and scene loading that
// Unity runs for the scripts; the host (examples/Play, the tests) drives it through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<GameObject> building;
        static string pendingScene;

        /// <summary>Seconds of one frame.</summary>
        public static float FrameStep = 1f / 30f;
        /// <summary>Builds the named scene's objects (the scene file's part); false for an unknown name.</summary>
        public static Func<string, SceneFile, bool> Scenes;
        public static string ActiveScene { get; private set; }
        public static int FrameCount { get; private set; }
        public static string DeviceId = "device-0001";
        /// <summary>Everything Debug.Log printed, and what Application was asked to open or quit.</summary>
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        /// <summary>Exceptions that scripts threw (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Destroy(go);
            objects.Clear();
            pendingScene = null;
            ActiveScene = null;
            FrameCount = 0;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            Social.Active = null;
            DeviceId = "device-0001";
            Log.Clear();
            OpenedUrls.Clear();
            QuitRequested = false;
            Errors.Clear();
        }

        // ---- objects ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building != null) building.Add(go);
        }

        internal static IEnumerable<T> Live<T>() where T : Object
        {
            foreach (GameObject go in objects.ToList())
            {
                if (go.destroyed) continue;
                if (go is T) yield return (T)(Object)go;
                foreach (Component c in go.components.ToList())
                    if (c is T && !c.destroyed) yield return (T)(Object)c;
            }
        }

        /// <summary>The live objects, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToList(); } }

        /// <summary>
        /// Takes effect at once and sends OnDisable but never OnDestroy; Unity's Destroy waits
        /// until later in the frame and sends OnDestroy to each script it removes.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is Behaviour && ((Behaviour)c).awoken && c.gameObject.activeInHierarchy && ((Behaviour)c).enabled) Send(c, "OnDisable");
                StopCoroutines(c);
                c.destroyed = true;
                c.gameObject.RemoveComponent(c);
                return;
            }
            foreach (Transform child in go.transform.Children.ToList()) Destroy(child.gameObject);
            if (go.activeInHierarchy) HierarchyActiveChanged(go, false);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.Children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (building == null && c is Behaviour && c.gameObject.activeInHierarchy) Activate((Behaviour)c);
        }

        static void Activate(Behaviour b)
        {
            if (b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
        {
            if (building != null) return;
            foreach (GameObject o in Hierarchy(go))
            {
                if (o != go && !o.activeSelf) continue;
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                {
                    if (nowActive) Activate(b);
                    else
                    {
                        if (b.awoken && b.enabled) Send(b, "OnDisable");
                        StopCoroutines(b);
                    }
                }
            }
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform t in go.transform.Children.ToList())
                if (t.gameObject.activeSelf)
                    foreach (GameObject o in Hierarchy(t.gameObject)) yield return o;
        }

        // ---- messages ----

        static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a magic method (private or inherited) if the script has it; script exceptions are logged.</summary>
        public static object Send(Component target, string name, params object[] args)
        {
            if (!(target is MonoBehaviour)) return null;
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
                return null;
            }
        }

        /// <summary>
        /// A missing method throws MissingMethodException here; Unity's Invoke logs an error and
        /// goes on.
        /// </summary>
        internal static object Invoke(MonoBehaviour target, string name)
        {
            if (Find(target.GetType(), name) == null) throw new MissingMethodException(target.GetType().Name, name);
            return Send(target, name);
        }

        /// <summary>Sends a message to every script on the object, disabled ones included (as trigger messages are); a trigger message also reaches its CharacterController.</summary>
        public static void SendToObject(GameObject go, string name, params object[] args)
        {
            if (go == null || !go.activeInHierarchy) return;
            CharacterController controller = go.GetComponent<CharacterController>();
            if (controller != null && args.Length == 1 && args[0] is Collider) controller.Contact(name, (Collider)args[0]);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed) Send(b, name, args);
        }

        internal static void Fail(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine("Exception: " + e);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            owner.coroutines.Add(c);
            c.Advance();
            return c;
        }

        static void StopCoroutines(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m == null) return;
            foreach (Coroutine co in m.coroutines.ToList()) co.Stop();
        }

        // ---- frames and scenes ----

        /// <summary>Runs one frame: Start for new scripts, Update, coroutines, then a pending scene load.</summary>
        public static void Frame()
        {
            // Every frame is exactly FrameStep seconds long, and this loop sends no FixedUpdate or
            // LateUpdate, both of which Unity's player loop calls.
            FrameCount++;
            Time.Advance(FrameStep);
            List<MonoBehaviour> scripts = Live<MonoBehaviour>().ToList();
            StartPending(scripts);
            foreach (MonoBehaviour b in scripts)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, "Update");
            foreach (MonoBehaviour b in scripts)
                foreach (Coroutine c in b.coroutines.ToList())
                    if (c.Ready(false)) c.Advance();
            foreach (MonoBehaviour b in Live<MonoBehaviour>().ToList())
                foreach (Coroutine c in b.coroutines.ToList())
                    if (c.Ready(true)) c.Advance();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        /// <summary>Start for the scripts that have not had it yet, as the frame's first step does before any input.</summary>
        public static void StartPending()
        {
            StartPending(Live<MonoBehaviour>().ToList());
        }

        static void StartPending(List<MonoBehaviour> scripts)
        {
            foreach (MonoBehaviour b in scripts)
                if (!b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
            for (int i = 0; i < frames; i++) Frame();
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        /// <summary>Loads a scene now: everything not kept with DontDestroyOnLoad goes, then the scene is built and wakes.</summary>
        public static void LoadScene(string name)
        {
            Console.WriteLine("[scene " + name + "]");
            SceneFile scene = new SceneFile(name);
            // The current scene is torn down before the new name is checked, so a failed load
            // leaves only the objects kept with DontDestroyOnLoad; Unity keeps the current scene
            // when a load fails.
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) Destroy(go);
            building = new List<GameObject>();
            bool known;
            try
            {
                known = Scenes != null && Scenes(name, scene);
                if (known) scene.Wire(building);
            }
            finally
            {
                List<GameObject> built = building;
                building = null;
                foreach (GameObject go in built)
                    if (!go.destroyed && go.activeInHierarchy)
                        foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) Activate(b);
            }
            // Unity logs an error for a scene that is not in the build rather than throwing.
            if (!known) throw new ArgumentException("Scene '" + name + "' couldn't be loaded: it is not in the build.");
            ActiveScene = name;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly string methodName;
        bool done, endOfFrame;
        int readyFrame;
        float readyTime;
        Coroutine waitingFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        internal bool Ready(bool atEndOfFrame)
        {
            if (done || endOfFrame != atEndOfFrame || owner.destroyed) return false;
            if (waitingFor != null) return waitingFor.done;
            return Engine.FrameCount >= readyFrame && Time.time >= readyTime - 1e-5f;
        }

        internal void Advance()
        {
            waitingFor = null;
            endOfFrame = false;
            readyTime = 0;
            while (!done)
            {
                if (stack.Count == 0) { Stop(); return; }
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Engine.Fail(e); Stop(); return; }
                if (!moved) { stack.Pop(); continue; }
                object y = top.Current;
                // Any yield not handled below, null and WaitForFixedUpdate included, resumes next
                // frame; with no physics step here, Unity's wait for the next FixedUpdate becomes
                // a one-frame wait.
                readyFrame = Engine.FrameCount + 1;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) readyTime = Time.time + ((WaitForSeconds)y).seconds;
                else if (y is WaitForEndOfFrame) { endOfFrame = true; readyFrame = Engine.FrameCount; }
                else if (y is Coroutine) waitingFor = (Coroutine)y;
                return;
            }
        }
    }
}
