// Stand-in for the Unity engine (UnityEngine): the player loop (Host, driven by the start), Time, Input, Application,
// Screen, SystemInfo, Debug, and UnityEngine.SceneManagement. Unity messages are found by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        public static Action scene;
        public static Action<AudioClip> onSound;
        public static List<GameObject> objects => all.FindAll(g => !g.destroyed && !g.IsAsset);

        internal static List<GameObject> all = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Rigidbody> bodies = new List<Rigidbody>();
        internal static List<Collider> colliders = new List<Collider>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(MonoBehaviour owner, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
        internal static bool loading, loadPending, inFixed;
        internal static double time, fixedTime;
        internal static float dt;
        internal static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        // As Unity's console, an exception thrown by the game's code is logged (to stderr and Host.errors) and the frame goes on.
        public static List<Exception> errors = new List<Exception>();

        static object Guard(Func<object> call)
        {
            try { return call(); }
            catch (Exception e) { errors.Add(e); Console.Error.WriteLine(e); return null; }
        }

        internal static object Send(MonoBehaviour b, string name, params object[] args) =>
            Method(b.GetType(), name) is MethodInfo m ? Guard(() => m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null)) : null;

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.IsAsset;

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
        }

        // Awake for the components that have become active in the scene (not during a scene load: that waits for its end).
        internal static void Activated(GameObject go)
        {
            if (loading || !go.activeInHierarchy || go.IsAsset) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed && go.activeInHierarchy) Awake(b);
            foreach (Transform t in go.transform) Activated(t.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null || !owner.gameObject.activeInHierarchy) return null;
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!(Guard(() => c.routine.MoveNext()) is true)) { c.done = true; return; }
            object y = c.routine.Current;
            c.frame = frame;
            // Any yielded value other than WaitForSeconds, including null, a nested Coroutine,
            // WaitForEndOfFrame or WaitForFixedUpdate, only waits one frame here, unlike Unity,
            // where a yielded Coroutine waits for that coroutine to finish and the other yield
            // instructions wait for their own points in the frame.
            c.until = y is WaitForSeconds w ? time + w.seconds : 0;
        }

        public static void Prefab(GameObject go) => go.asset = true;

        public static void KeyDown(KeyCode key) => nextKeys.Add(key);

        public static void LoadScene()
        {
            loadPending = false;
            foreach (GameObject g in all.ToArray()) if (!g.IsAsset) Kill(g);
            Sweep();
            touching.Clear();
            loading = true;
            try { scene?.Invoke(); } finally { loading = false; }
            foreach (GameObject g in all.ToArray())
                if (!g.destroyed && !g.IsAsset && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && !b.awoken && !b.destroyed && g.activeInHierarchy) Awake(b);
        }

        public static void Frame()
        {
            // Each frame advances time by a fixed step from targetFrameRate, or 1/60 of a second
            // when it is -1 or 0, unlike Unity, where deltaTime is measured elapsed time.
            dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            frame++;
            time += dt;
            (keys, nextKeys) = (nextKeys, keys);
            nextKeys.Clear();
            Starts();
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixed = true;
                try
                {
                    foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && Live(b)) Send(b, "FixedUpdate");
                    Physics.Step();
                }
                finally { inFixed = false; }
            }
            Starts();
            foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && Live(b)) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (frame > c.frame && time + 1e-6 >= c.until) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var i in invokes.ToArray())
                if (i.due <= time + 1e-6 && invokes.Remove(i) && !i.owner.destroyed) Send(i.owner, i.name);
            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            Sweep();
            if (loadPending) LoadScene();
        }

        static void Starts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                    if (b.awoken && !b.started && Live(b)) { b.started = again = true; Send(b, "Start"); }
            }
        }

        static void Broadcast(string name, params object[] args)
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) if (Live(b)) Send(b, name, args);
        }

        public static void Pause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void Focus(bool focused) => Broadcast("OnApplicationFocus", focused);
        public static void Quit() => Broadcast("OnApplicationQuit");

        static void Pointer<T>(GameObject go, Action<T> call)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                var hs = t.gameObject.components.Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToArray();
                foreach (Component h in hs) Guard(() => { call((T)(object)h); return null; });
                if (hs.Length > 0) return;
            }
        }

        public static void PointerEnter(GameObject go) => Pointer<IPointerEnterHandler>(go, h => h.OnPointerEnter(new PointerEventData()));
        public static void PointerExit(GameObject go) => Pointer<IPointerExitHandler>(go, h => h.OnPointerExit(new PointerEventData()));

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            if (o is Component c) { c.gameObject.components.Remove(c); return; }
            var g = (GameObject)o;
            foreach (Component k in g.components) k.destroyed = true;
            foreach (Transform t in g.transform) Kill(t.gameObject);
            g.transform.Link(null);
        }

        static void Sweep()
        {
            all.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            bodies.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
        }

        public static void Reset()
        {
            foreach (GameObject g in all.ToArray()) Kill(g);
            Sweep();
            doomed.Clear(); errors.Clear(); coroutines.Clear(); invokes.Clear(); touching.Clear(); keys.Clear(); nextKeys.Clear();
            scene = null; onSound = null;
            loading = loadPending = inFixed = false;
            time = fixedTime = 0; dt = 0; frame = 0;
            Random.rng = new System.Random(0);
            Application.platform = RuntimePlatform.WindowsPlayer;
            Application.systemLanguage = SystemLanguage.English;
            Application.persistentDataPath = Path.GetTempPath().TrimEnd('/');
            Application.targetFrameRate = -1;
            Screen.width = 1920; Screen.height = 1080; Screen.dpi = 96; Screen.orientation = ScreenOrientation.LandscapeLeft;
            Screen.autorotateToPortrait = Screen.autorotateToPortraitUpsideDown = Screen.autorotateToLandscapeLeft = Screen.autorotateToLandscapeRight = false;
            SystemInfo.deviceModel = "PC";
        }
    }

    public static class Time
    {
        public static float deltaTime => Host.inFixed ? fixedDeltaTime : Host.dt;
        /// <summary>
        /// Fixed at 0.02 and read-only in this stub, unlike Unity, where Time.fixedDeltaTime can be
        /// set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

    public enum SystemLanguage { Arabic, ChineseSimplified, ChineseTraditional, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Turkish, Unknown }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        /// <summary>
        /// A temporary folder of the machine here, unlike Unity, which gives a per-application data
        /// folder.
        /// </summary>
        public static string persistentDataPath = Path.GetTempPath().TrimEnd('/');
        public static int targetFrameRate = -1;
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static float dpi = 96;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
        /// <summary>
        /// The fullscreen argument is ignored in this stub, unlike Unity, which applies it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class SystemInfo
    {
        public static string deviceModel = "PC";
    }

    public static class Debug
    {
        /// <summary>
        /// Writes nothing in this stub, unlike Unity, which logs the message to the console.
        /// </summary>
        public static void Log(object message) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which gives the scene's index in the build
        /// settings.
        /// </summary>
        public int buildIndex => 0;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The index is ignored here, unlike Unity, which loads the scene with that build index;
        /// the scene built by Host.scene is loaded at the end of the current Frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Host.loadPending = true;
        public static Scene GetActiveScene() => new Scene();
    }
}
