// The host: the part of the Unity player that loads a scene, runs frames in the engine's order and
// delivers input and physics events. A stand-in, not a Unity API; see ENGINE.md and the README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<GUIDrawing> Drawn = new List<GUIDrawing>();
        public static readonly List<AudioClip> Played = new List<AudioClip>();
        public static readonly List<string> Log = new List<string>();
        // The build's level list: Application.LoadLevel turns a name into its index here.
        public static readonly List<string> Levels = new List<string>();
        public static Action<int, string> LevelLoader;
        public static bool QuitRequested;
        internal static readonly List<Object> ToDestroy = new List<Object>();
        internal static (int index, string name)? PendingLevel;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static GameObject pointed, hovered, pressedOn;
        internal static readonly bool[] wasHeld = new bool[3];

        public static void Reset(string prefsFile)
        {
            foreach (var g in Objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            Objects.Clear(); Drawn.Clear(); Played.Clear(); Log.Clear(); Levels.Clear(); ToDestroy.Clear(); coroutines.Clear();
            LevelLoader = null; QuitRequested = false; PendingLevel = null;
            pointed = hovered = pressedOn = null;
            Time.time = Time.deltaTime = 0f; Time.timeScale = 1f;
            Input.axes.Clear(); Input.keysDown.Clear(); Input.reset = false; Input.mousePosition = Vector3.zero;
            Array.Clear(Input.buttons, 0, 3); Array.Clear(wasHeld, 0, 3);
            Screen.width = 1024; Screen.height = 768; Screen.fullScreen = Screen.lockCursor = false;
            QualitySettings.SetQualityLevel(3); QualitySettings.vSyncCount = 0;
            AudioListener.volume = 1f; Application.loadedLevel = 0;
            PlayerPrefs.Open(prefsFile);
        }

        public static AudioClip Clip(string name, float seconds) => new AudioClip(name, seconds);

        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly) =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(b => b && (!enabledOnly || b.enabled)).ToList();

        // Calls a message by name at any access level, with its argument or, declared without one,
        // without it; one that returns IEnumerator runs as a coroutine.
        static void Call(MonoBehaviour b, string message, object[] args)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == message && x.GetParameters().Length <= args.Length).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                if (m == null) continue;
                if (m.GetParameters().Length == 0) args = new object[0];
                object result;
                try { result = m.Invoke(b, args); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                if (result is IEnumerator routine) StartCoroutine(b, routine);
                return;
            }
        }
        static void SendAll(IEnumerable<MonoBehaviour> behaviours, string message, params object[] args)
        {
            foreach (var b in behaviours) if (b) Call(b, message, args);
        }

        public static void Frame(float dt = 0.02f)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            if (PendingLevel is var (index, name))
            {
                PendingLevel = null;
                Application.loadedLevel = index;
                // Loading a level here destroys no object and builds none beyond what LevelLoader
                // does; Unity replaces the scene's objects, keeping only those marked
                // DontDestroyOnLoad.
                LevelLoader?.Invoke(index, name);
                Awaken();
                SendAll(Behaviours(false), "OnLevelWasLoaded", index);
            }
            Awaken();
            // Physics advances once per frame by the frame's delta and no FixedUpdate message is
            // sent; Unity steps physics on a fixed timestep and calls FixedUpdate before each
            // step.
            foreach (var r in Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList()) r.Step(Time.deltaTime);
            MouseEvents();
            var resumable = coroutines.ToList();
            SendAll(Behaviours(true), "Update");
            RunCoroutines(resumable);
            SendAll(Behaviours(true), "LateUpdate");
            Drawn.Clear();
            // OnGUI runs once per frame here; Unity calls it at least twice a frame, for layout
            // and repaint, and again for each input event.
            SendAll(Behaviours(true), "OnGUI");
            Input.keysDown.Clear(); Input.reset = false;
            Array.Copy(Input.buttons, wasHeld, 3);
            DestroyNow();
        }
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0f; t < seconds - 1E-4f; t += dt) Frame(dt);
        }

        static void Awaken()
        {
            while (true)
            {
                var toWake = Behaviours(false).Where(b => !b.awoken).ToList();
                var toStart = Behaviours(true).Where(b => !b.started).ToList();
                if (toWake.Count == 0 && toStart.Count == 0) return;
                foreach (var b in toWake) { b.awoken = true; Call(b, "Awake", new object[0]); Call(b, "Main", new object[0]); }
                foreach (var b in toStart) { b.started = true; Call(b, "Start", new object[0]); }
            }
        }

        static void DestroyNow()
        {
            foreach (var o in ToDestroy.ToList())
            {
                if (o is GameObject g) foreach (var child in g.Tree().ToList()) { child.destroyed = true; foreach (var c in child.components) c.destroyed = true; }
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else o.destroyed = true;
            }
            ToDestroy.Clear();
            Objects.RemoveAll(g => g.destroyed);
            coroutines.RemoveAll(c => !c.owner);
        }

        // Mouse: the pointed object receives the engine's OnMouse messages while active with an enabled collider.
        public static void PointAt(GameObject target) => pointed = target;
        public static void Press(int button) => Input.buttons[button] = true;
        public static void Release(int button) => Input.buttons[button] = false;
        public static void MouseTo(float x, float y) => Input.mousePosition = new Vector3(x, y, 0f);
        public static void Click(GameObject target)
        {
            PointAt(target); Press(0); Frame(); Release(0); Frame();
        }
        static bool Reachable(GameObject g) => g && g.activeInHierarchy && g.GetComponents<Collider>().Any(c => c.enabled);
        static void MouseMessage(GameObject g, string message)
        {
            if (g) SendAll(g.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList(), message);
        }
        static void MouseEvents()
        {
            // The hovered object is whatever PointAt set, found without any ray, so MouseTo alone
            // never changes it; Unity picks the collider under Input.mousePosition through the
            // camera.
            GameObject now = Reachable(pointed) ? pointed : null;
            if (now != hovered) { MouseMessage(hovered, "OnMouseExit"); MouseMessage(now, "OnMouseEnter"); hovered = now; }
            MouseMessage(now, "OnMouseOver");
            bool held = Input.buttons[0];
            if (held && !wasHeld[0] && now != null) { pressedOn = now; MouseMessage(now, "OnMouseDown"); }
            else if (held && pressedOn != null) MouseMessage(pressedOn, "OnMouseDrag");
            else if (!held && pressedOn != null)
            {
                var up = pressedOn; pressedOn = null;
                MouseMessage(up, "OnMouseUp");
                if (up == now) MouseMessage(up, "OnMouseUpAsButton");
            }
        }

        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void Key(KeyCode key) => Input.keysDown.Add(key);

        // Delivers a physics message such as OnTriggerEnter(Collider) to every behaviour of the object.
        public static void Send(GameObject target, string message, object argument)
        {
            if (target && target.activeInHierarchy)
                SendAll(target.components.OfType<MonoBehaviour>().ToList(), message, argument == null ? new object[0] : new[] { argument });
        }

        // Coroutines: started at once up to their first yield, then resumed after Update each frame
        // (one started during Update from the next frame on).
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }
        static void RunCoroutines(List<Coroutine> resumable)
        {
            foreach (var co in resumable)
            {
                if (co.done || !co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.waitingFor != null && !co.waitingFor.done) continue;
                if (Time.time < co.wakeTime) continue;
                Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }
        static void Advance(Coroutine co)
        {
            co.waitingFor = null;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext()) { co.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: co.wakeTime = Time.time + w.seconds; return;
                    case Coroutine inner: if (!inner.done) { co.waitingFor = inner; return; } continue;
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    default: return;
                }
            }
            co.done = true;
        }
    }
}
