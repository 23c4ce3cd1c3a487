// Stand-in for the Unity engine (not the real engine): the frame loop, scenes, input and GUI record
// that the start program drives. Lifecycle as Unity: Awake when added to an active object (after a
// scene's build), Start before the first Update, then Update, invokes, coroutines and the OnGUI passes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the GUI drew in the last frame: kind is button, label or texture.</summary>
    public sealed class GuiDraw
    {
        public string Kind;
        public string Name;
        public Rect Rect;
        public override string ToString()
        {
            return string.Format("{0} \"{1}\" {2:0} {3:0} {4:0} {5:0}", Kind, Name, Rect.x, Rect.y, Rect.width, Rect.height);
        }
    }

    public static class Engine
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
            internal float repeat;
        }

        enum GuiPass { Layout, MouseDown, MouseUp, Repaint }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static bool building;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int pendingLevel = -1;
        static AsyncOperation pendingOperation;
        static GuiPass pass;
        static Vector3 pressedAt;

        public static float TimeStep = 0.02f;
        public static int ScreenWidth = 1024;
        public static int ScreenHeight = 768;
        public static System.Random Random = new System.Random();
        public static readonly List<GuiDraw> Drawn = new List<GuiDraw>();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested;
        public static int LoadedLevel = -1;
        public static string LastMovie;
        public static AudioClip LastClipAtPoint;

        internal static Vector3 mouse;
        internal static bool held, down, up;
        static bool nextHeld;
        static Vector3 nextMouse;

        /// <summary>Clears every object, scene, timer and setting, for a new run in the same process.</summary>
        public static void Reset(int seed)
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); scenes.Clear(); Drawn.Clear(); Errors.Clear();
            Time.time = 0; pendingLevel = -1; pendingOperation = null; QuitRequested = false; LoadedLevel = -1;
            held = down = up = nextHeld = false; mouse = nextMouse = new Vector3(0, 0, 0);
            LastMovie = null; LastClipAtPoint = null;
            Random = new System.Random(seed);
            PlayerPrefs.Reload();
        }

        public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        public static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : ""; }
        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }
        public static void MakeAsset(GameObject go)
        {
            objects.Remove(go);
            go.inScene = false;
            foreach (Transform child in go.transform.Children) MakeAsset(child.go);
        }

        internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

        internal static void RequestLoad(int index, AsyncOperation operation)
        {
            // An index outside the registered scenes throws here, and so does the -1 that
            // SceneIndex gives for an unknown name; Unity logs an error and loads nothing.
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("no scene " + index);
            pendingLevel = index;
            pendingOperation = operation;
        }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        /// <summary>Replaces the scene now: objects not kept by DontDestroyOnLoad go, the builder runs.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject g in objects.ToList()) if (!g.destroyed && !g.transform.Root.go.keepOnLoad) g.DestroyTree();
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            LoadedLevel = index;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (GameObject g in objects.ToList()) AwakeTree(g);
        }

        internal static void AwakeTree(GameObject g)
        {
            if (!g.inScene || !g.activeInHierarchy || building) return;
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) AwakeOne(mb);
            foreach (Transform child in g.transform.Children.ToList()) AwakeTree(child.go);
        }

        internal static void AwakeOne(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(mb, null);
                if (result is IEnumerator routine)
                {
                    Coroutine co = new Coroutine { owner = mb, routine = routine };
                    coroutines.Add(co);
                    Step(co);
                }
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e) { co.done = true; Report(e); return; }
            object y = co.routine.Current;
            co.waitFor = null;
            co.resumeAt = Time.time;
            // Only WaitForSeconds, Coroutine and AsyncOperation are waited on. Any other yielded
            // value, such as WaitForEndOfFrame, resumes at the next frame's coroutine step, unlike
            // Unity, which gives each of these its own point in the frame.
            if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
            else if (y is Coroutine || y is AsyncOperation) co.waitFor = y;
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.go.inScene && mb.go.activeInHierarchy; }
        static bool Running(MonoBehaviour mb) { return Live(mb) && mb.enabled; }

        // Mouse, in pixels from the bottom-left; applied at the start of the next frame.
        public static void MouseMove(float x, float y) { nextMouse = new Vector3(x, y, 0); }
        public static void MouseButton(bool pressed) { nextHeld = pressed; }

        /// <summary>One frame: input, Start, Update, invokes, coroutines, the OnGUI passes, a pending load.</summary>
        public static void Frame()
        {
            Time.deltaTime = TimeStep;
            // Time advances by a fixed TimeStep each frame, not by real elapsed time as in Unity.
            Time.time += TimeStep;
            mouse = nextMouse;
            down = nextHeld && !held;
            up = !nextHeld && held;
            held = nextHeld;
            if (down) pressedAt = mouse;

            List<MonoBehaviour> all = objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in all)
            {
                if (!mb.started && Running(mb)) { mb.started = true; Call(mb, "Start"); }
            }
            foreach (MonoBehaviour mb in all) if (mb.started && Running(mb)) Call(mb, "Update");

            foreach (Invocation inv in invokes.ToList())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.time + 1e-4f < inv.at || !Live(inv.owner)) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || co.owner.destroyed || !co.owner.go.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.waitFor is Coroutine inner && !inner.done && coroutines.Contains(inner)) continue;
                if (co.waitFor is AsyncOperation op && !op.isDone) continue;
                if (Time.time + 1e-4f < co.resumeAt) continue;
                Step(co);
            }

            List<GuiPass> passes = new List<GuiPass> { GuiPass.Layout };
            if (down) passes.Add(GuiPass.MouseDown);
            if (up) passes.Add(GuiPass.MouseUp);
            passes.Add(GuiPass.Repaint);
            foreach (GuiPass p in passes)
            {
                pass = p;
                if (p == GuiPass.Repaint) Drawn.Clear();
                foreach (MonoBehaviour mb in objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                {
                    if (!mb.started || !Running(mb)) continue;
                    GUI.matrix = Matrix4x4.identity;
                    Call(mb, "OnGUI");
                }
            }

            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                AsyncOperation op = pendingOperation;
                pendingLevel = -1;
                pendingOperation = null;
                // A requested load runs only after the OnGUI passes of the frame that asked for
                // it. Its async operation becomes done at once, whereas Unity's LoadLevelAsync
                // loads in the background and reports progress before isDone.
                LoadScene(level);
                if (op != null) op.isDone = true;
            }
        }

        public static void RunSeconds(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / TimeStep));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        internal static void Record(string kind, string name, Rect rect)
        {
            if (pass == GuiPass.Repaint) Drawn.Add(new GuiDraw { Kind = kind, Name = name, Rect = rect });
        }

        /// <summary>True in the pass where the mouse is released inside the rect it was pressed in.</summary>
        internal static bool Released(Rect rect)
        {
            if (pass != GuiPass.MouseUp) return false;
            Vector2 at = new Vector2(mouse.x, Screen.height - mouse.y);
            Vector2 from = new Vector2(pressedAt.x, Screen.height - pressedAt.y);
            return rect.Contains(at) && rect.Contains(from);
        }
    }
}
