// Stand-in of the Unity engine: the player loop. EngineHost is not Unity API; it is the host side that
// the Player stand-in and the tests drive: frames, level loads, data assets, a simulated clock, input,
// reset.
// One frame: level loads, Start of new scripts, FixedUpdate steps, Update, Invokes and coroutines,
// LateUpdate, the GUI pass (OnGUI), then the destroys asked for during the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Drives the scripts from one static state: the scene object and script lists, the start,
    /// coroutine, invoke, destroy and level-load queues, the clock and the host input. Activation
    /// changes run Awake and OnEnable/OnDisable through Refresh and UpdateLive, and they queue
    /// Start for the next RunFrame. Deliver finds the named method by reflection and turns an
    /// IEnumerator result into a coroutine, which is stepped once a frame until it ends or its
    /// owner is destroyed or goes inactive. Destroy requests wait in a queue until the end of the
    /// frame, when DestroyNow runs OnDisable and then OnDestroy over the whole subtree.
    /// </summary>
    public static class EngineHost
    {
        /// <summary>Creates the root objects of the named scene (set by the Player).</summary>
        public static Action<string> LevelLoader;
        /// <summary>Unscaled seconds that each frame advances the clock.</summary>
        public static float FrameSeconds = 1f / 30f;
        public static bool QuitRequested { get; internal set; }
        public static int FrameCount { get; private set; }
        /// <summary>
        /// The reachability is whatever the host sets, ReachableViaLocalAreaNetwork by default and
        /// after Reset, not the device's real network state as in Unity.
        /// </summary>
        public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// Both persistentDataPath and dataPath resolve to this one temp folder here, while in
        /// Unity they are separate locations.
        /// </summary>
        private static string s_dataPath = Path.Combine(Path.GetTempPath(), "jumpgame-data");

        /// <summary>Application.persistentDataPath and dataPath; created on demand.</summary>
        public static string DataPath
        {
            get
            {
                Directory.CreateDirectory(s_dataPath);
                return s_dataPath;
            }
            set
            {
                s_dataPath = value;
                PlayerPrefs.Forget();
            }
        }

        /// <summary>
        /// A scene's data asset kept as the JSON file path + ".json" under ResourcesPath: a ScriptableObject
        /// (its fields) or an array of them, the fields set as a prefab's are; null if there is no such file.
        /// </summary>
        public static object LoadAsset(string path, Type type)
        {
            // Assets are parsed from loose JSON text files at run time here, while Unity loads
            // assets that are built into the player.
            string file = Path.Combine(ResourcesPath, path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            object asset = null;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                Resources.Assign(type, doc.RootElement, v => asset = v, new List<Action<GameObject>>());
            }
            return asset;
        }

        // Input state that Input reads; the *ThisFrame sets are cleared after each frame.
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysDownThisFrame = new HashSet<KeyCode>();
        public static readonly HashSet<int> MouseButtonsHeld = new HashSet<int>();
        public static readonly HashSet<int> MouseButtonsDownThisFrame = new HashSet<int>();
        public static readonly HashSet<int> MouseButtonsUpThisFrame = new HashSet<int>();
        public static Vector3 MousePosition;
        /// <summary>
        /// Acceleration holds what the host sets, zero after Reset, rather than a reading from a
        /// device sensor as in Unity.
        /// </summary>
        public static Vector3 Acceleration;
        // IMGUI input: a text here is one click of the first button (or grid cell) drawn with it in
        // the frame's GUI pass; GuiFieldsThisFrame[n] is what the n-th text field (from 1) returns.
        public static readonly List<string> GuiClicksThisFrame = new List<string>();
        public static readonly Dictionary<int, string> GuiFieldsThisFrame = new Dictionary<int, string>();
        internal static int s_textFieldsDrawn;

        /// <summary>Exceptions thrown by scripts; each is logged and the frame goes on, as in Unity.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static bool s_buildingTemplate;
        internal static double s_time, s_realtime, s_fixedTime;
        internal static float s_deltaTime = 1f / 30f;
        internal static bool s_inFixedUpdate;
        internal static string s_loadedLevel = string.Empty;

        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> s_startQueue = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<InvokeCall> s_invokes = new List<InvokeCall>();
        private static readonly List<Object> s_destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<string, AsyncOperation>> s_levelLoads = new List<KeyValuePair<string, AsyncOperation>>();
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();
        private static bool s_quitSent;

        private sealed class InvokeCall
        {
            public MonoBehaviour Owner;
            public string Name;
            public double Due;
            public float Rate;
            public bool Cancelled;
        }

        // ---- the loop ----

        public static void RunFrame()
        {
            FrameCount++;
            // Every frame advances exactly FrameSeconds of unscaled time, and deltaTime is not
            // clamped to Time.maximumDeltaTime. Unity's clock follows the wall clock and is capped
            // this way.
            s_deltaTime = FrameSeconds * Time.timeScale;
            s_time += s_deltaTime;
            s_realtime += FrameSeconds;

            foreach (KeyValuePair<string, AsyncOperation> load in s_levelLoads.ToArray())
            {
                s_levelLoads.Remove(load);
                try
                {
                    LevelLoader?.Invoke(load.Key);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                s_loadedLevel = load.Key;
                load.Value.isDone = true;
            }

            RunStarts();
            s_inFixedUpdate = true;
            while (Time.fixedDeltaTime > 0 && s_fixedTime + Time.fixedDeltaTime <= s_time)
            {
                s_fixedTime += Time.fixedDeltaTime;
                CallAll("FixedUpdate");
            }
            s_inFixedUpdate = false;
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            CallAll("LateUpdate");
            s_textFieldsDrawn = 0;
            // OnGUI runs once per frame here, while Unity calls it once for each GUI event, which
            // means at least a Layout pass and a Repaint pass every frame.
            CallAll("OnGUI");
            FlushDestroys();

            if (QuitRequested && !s_quitSent)
            {
                s_quitSent = true;
                foreach (MonoBehaviour mb in s_behaviours.ToArray())
                {
                    if (!mb.m_destroyed && mb.m_gameObject.activeInHierarchy)
                    {
                        Deliver(mb, "OnApplicationQuit", false, null);
                    }
                }
            }
            KeysDownThisFrame.Clear();
            MouseButtonsDownThisFrame.Clear();
            MouseButtonsUpThisFrame.Clear();
            GuiClicksThisFrame.Clear();
            GuiFieldsThisFrame.Clear();
        }

        /// <summary>Runs frames until Application.Quit or maxFrames; returns the frames run.</summary>
        public static int Run(int maxFrames)
        {
            int frames = 0;
            while (frames < maxFrames && !QuitRequested)
            {
                RunFrame();
                frames++;
            }
            return frames;
        }

        /// <summary>Runs frames until the condition holds (true), or maxFrames or Quit (then the condition's value).</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                if (QuitRequested)
                {
                    break;
                }
                RunFrame();
            }
            return condition();
        }

        /// <summary>
        /// Destroys every scene object and clears the clock, timeScale, quit flag, loaded level, pending work,
        /// host input, cached prefabs and cached PlayerPrefs (re-read from DataPath on next use).
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_destroyed && go.m_transform.m_parent is null)
                {
                    DestroyNow(go);
                }
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_startQueue.Clear();
            s_coroutines.Clear();
            s_invokes.Clear();
            s_destroyQueue.Clear();
            s_levelLoads.Clear();
            FrameCount = 0;
            s_time = s_realtime = s_fixedTime = 0;
            s_deltaTime = FrameSeconds;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            QuitRequested = false;
            s_quitSent = false;
            s_loadedLevel = string.Empty;
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            KeysHeld.Clear();
            KeysDownThisFrame.Clear();
            MouseButtonsHeld.Clear();
            MouseButtonsDownThisFrame.Clear();
            MouseButtonsUpThisFrame.Clear();
            MousePosition = Vector3.zero;
            Acceleration = Vector3.zero;
            GuiClicksThisFrame.Clear();
            GuiFieldsThisFrame.Clear();
            Exceptions.Clear();
            Resources.Forget();
            PlayerPrefs.Forget();
        }

        /// <summary>Calls OnApplicationFocus(focus) on every live script.</summary>
        public static void SendApplicationFocus(bool focus)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (!mb.m_destroyed && mb.m_gameObject.activeInHierarchy)
                {
                    Deliver(mb, "OnApplicationFocus", true, focus);
                }
            }
        }

        internal static void RequestLevel(string levelName, AsyncOperation operation)
        {
            s_levelLoads.Add(new KeyValuePair<string, AsyncOperation>(levelName, operation));
        }

        private static void RunStarts()
        {
            while (s_startQueue.Count > 0)
            {
                MonoBehaviour mb = s_startQueue[0];
                s_startQueue.RemoveAt(0);
                mb.m_startQueued = false;
                if (mb.m_live && !mb.m_started)
                {
                    mb.m_started = true;
                    Deliver(mb, "Start", false, null);
                }
            }
        }

        private static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_live && mb.m_started && !mb.m_destroyed)
                {
                    Deliver(mb, message, false, null);
                }
            }
        }

        // ---- activation ----

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.m_awake || mb.m_destroyed)
            {
                return;
            }
            mb.m_awake = true;
            s_behaviours.Add(mb);
            Deliver(mb, "Awake", false, null);
        }

        /// <summary>Delivers OnEnable/OnDisable when the script's enabled-and-active state changed.</summary>
        internal static void UpdateLive(MonoBehaviour mb)
        {
            bool live = mb.m_awake && !mb.m_destroyed && mb.m_enabled && mb.m_gameObject.activeInHierarchy;
            if (live == mb.m_live)
            {
                return;
            }
            mb.m_live = live;
            if (live)
            {
                Deliver(mb, "OnEnable", false, null);
                if (!mb.m_started && !mb.m_startQueued)
                {
                    mb.m_startQueued = true;
                    s_startQueue.Add(mb);
                }
            }
            else
            {
                Deliver(mb, "OnDisable", false, null);
            }
        }

        /// <summary>After an activation or parent change: Awake, OnEnable, OnDisable down the hierarchy.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go.m_destroyed)
            {
                return;
            }
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                {
                    if (go.activeInHierarchy)
                    {
                        Wake(mb);
                    }
                    UpdateLive(mb);
                    if (!go.activeInHierarchy)
                    {
                        StopCoroutines(mb, null);
                    }
                }
            }
            foreach (Transform child in go.m_transform.m_children.ToArray())
            {
                Refresh(child.m_gameObject);
            }
        }

        internal static void SetInScene(GameObject go, bool inScene)
        {
            if (go.m_inScene == inScene)
            {
                return;
            }
            go.m_inScene = inScene;
            if (inScene)
            {
                s_objects.Add(go);
            }
            else
            {
                s_objects.Remove(go);
            }
            foreach (Transform child in go.m_transform.m_children)
            {
                SetInScene(child.m_gameObject, inScene);
            }
        }

        // ---- messages ----

        /// <summary>The instance methods of that name with 0 or 1 parameters, public or not, most derived first.</summary>
        internal static MethodInfo[] Methods(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            if (!s_methods.TryGetValue(key, out MethodInfo[] found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                            && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                        {
                            list.Add(m);
                        }
                    }
                }
                found = list.ToArray();
                s_methods[key] = found;
            }
            return found;
        }

        /// <summary>With a value, a one-parameter method that takes it, else a parameterless one; without, the reverse.</summary>
        internal static MethodInfo Pick(MethodInfo[] methods, bool hasValue, object value)
        {
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                {
                    none = none ?? m;
                }
                else if (one == null && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                {
                    one = m;
                }
            }
            return hasValue ? one ?? none : none ?? one;
        }

        /// <summary>Calls the script's method of that name if it has one; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Deliver(MonoBehaviour mb, string name, bool hasValue, object value)
        {
            MethodInfo m = Pick(Methods(mb.GetType(), name), hasValue, value);
            if (m == null)
            {
                return false;
            }
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine)
                {
                    StartCoroutine(mb, routine, name);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static void SendMessage(GameObject go, string name, bool hasValue, object value, SendMessageOptions options, bool broadcast)
        {
            bool received = Send(go, name, hasValue, value, broadcast);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError((broadcast ? "BroadcastMessage " : "SendMessage ") + name + " has no receiver!");
            }
        }

        private static bool Send(GameObject go, string name, bool hasValue, object value, bool broadcast)
        {
            if (go.m_destroyed || !go.activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                {
                    received |= Deliver(mb, name, hasValue, value);
                }
            }
            if (broadcast)
            {
                foreach (Transform child in go.m_transform.m_children.ToArray())
                {
                    received |= Send(child.m_gameObject, name, hasValue, value, true);
                }
            }
            return received;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null)
            {
                Debug.LogError("Coroutine couldn't be started: the routine is null.");
                return null;
            }
            if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_owner = mb, m_routine = routine, m_name = name };
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the routine to its next yield and notes what it waits for.</summary>
        private static void Step(Coroutine co)
        {
            co.m_stepFrame = FrameCount;
            co.m_wait = null;
            bool more;
            try
            {
                more = co.m_routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (co.m_done)
            {
                return;
            }
            if (!more)
            {
                co.m_done = true;
                return;
            }
            object yielded = co.m_routine.Current;
            if (yielded is WaitForSeconds wait)
            {
                co.m_resumeTime = s_time + wait.m_seconds;
            }
            else if (yielded is IEnumerator nested)
            {
                Coroutine child = new Coroutine { m_owner = co.m_owner, m_routine = nested, m_name = co.m_name };
                s_coroutines.Add(child);
                co.m_child = child;
                yielded = child;
                Step(child);
            }
            co.m_wait = yielded;
        }

        private static bool Ready(Coroutine co)
        {
            object wait = co.m_wait;
            if (wait is WaitForSeconds)
            {
                return s_time >= co.m_resumeTime;
            }
            if (wait is WWW www)
            {
                // The frame waits for the request, so runs do not depend on network timing.
                www.WaitDone();
                return true;
            }
            if (wait is AsyncOperation operation)
            {
                return operation.isDone;
            }
            if (wait is Coroutine other)
            {
                return other.m_done;
            }
            return true;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done)
                {
                    continue;
                }
                if (co.m_owner.m_destroyed || !co.m_owner.m_gameObject.activeInHierarchy)
                {
                    Stop(co);
                }
                else if (co.m_stepFrame != FrameCount && Ready(co))
                {
                    Step(co);
                }
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        private static void Stop(Coroutine co)
        {
            co.m_done = true;
            if (co.m_child != null)
            {
                Stop(co.m_child);
            }
        }

        /// <summary>Stops the script's coroutines started under that name (all of them when name is null).</summary>
        internal static void StopCoroutines(MonoBehaviour mb, string name)
        {
            foreach (Coroutine co in s_coroutines)
            {
                if (ReferenceEquals(co.m_owner, mb) && (name == null || co.m_name == name))
                {
                    Stop(co);
                }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            if (Pick(Methods(mb.GetType(), name), false, null) == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            s_invokes.Add(new InvokeCall { Owner = mb, Name = name, Due = s_time + time, Rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour mb, string name)
        {
            foreach (InvokeCall call in s_invokes)
            {
                if (ReferenceEquals(call.Owner, mb) && (name == null || call.Name == name))
                {
                    call.Cancelled = true;
                }
            }
        }

        private static void RunInvokes()
        {
            foreach (InvokeCall call in s_invokes.ToArray())
            {
                while (!call.Cancelled && s_time >= call.Due)
                {
                    if (call.Owner.m_destroyed)
                    {
                        call.Cancelled = true;
                        break;
                    }
                    if (call.Rate < 0)
                    {
                        call.Cancelled = true;
                    }
                    else
                    {
                        call.Due += call.Rate > 0 ? call.Rate : FrameSeconds;
                    }
                    Deliver(call.Owner, call.Name, false, null);
                }
            }
            s_invokes.RemoveAll(c => c.Cancelled);
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj)
        {
            if (obj is null || obj.m_destroyed || IsTemplate(obj))
            {
                return;
            }
            if (!(obj is GameObject || obj is Component))
            {
                // Objects that are neither a GameObject nor a Component are marked destroyed at
                // once here, while Unity delays destroying any object until after the current
                // Update loop.
                obj.m_destroyed = true;
            }
            else if (!s_destroyQueue.Contains(obj))
            {
                s_destroyQueue.Add(obj);
            }
        }

        private static void FlushDestroys()
        {
            while (s_destroyQueue.Count > 0)
            {
                Object obj = s_destroyQueue[0];
                s_destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
            s_behaviours.RemoveAll(mb => mb.m_destroyed);
        }

        /// <summary>Destroys at once: OnDisable then OnDestroy on the scripts of the object and its children.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.m_destroyed || IsTemplate(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
            }
            else
            {
                obj.m_destroyed = true;
            }
        }

        /// <summary>A loaded prefab (or part of one) is an asset; Unity refuses to destroy it.</summary>
        private static bool IsTemplate(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.m_gameObject;
            if (go is null || go.m_inScene)
            {
                return false;
            }
            Debug.LogError("Destroying assets is not permitted to avoid data loss.");
            return true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.m_destroying)
            {
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
            {
                g.m_destroying = true;
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_live)
                    {
                        mb.m_live = false;
                        Deliver(mb, "OnDisable", false, null);
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_awake && !mb.m_destroyed)
                    {
                        Deliver(mb, "OnDestroy", false, null);
                    }
                }
            }
            Transform parent = go.m_transform.m_parent;
            if (!(parent is null))
            {
                parent.m_children.Remove(go.m_transform);
                go.m_transform.m_parent = null;
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components)
                {
                    Forget(c);
                }
                g.m_destroyed = true;
                s_objects.Remove(g);
            }
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.m_transform.m_children)
            {
                Collect(child.m_gameObject, tree);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.m_live)
                {
                    mb.m_live = false;
                    Deliver(mb, "OnDisable", false, null);
                }
                if (mb.m_awake && !mb.m_destroyed)
                {
                    Deliver(mb, "OnDestroy", false, null);
                }
            }
            c.m_gameObject.m_components.Remove(c);
            Forget(c);
        }

        private static void Forget(Component c)
        {
            c.m_destroyed = true;
            if (c is MonoBehaviour mb)
            {
                mb.m_live = false;
                StopCoroutines(mb, null);
                CancelInvokes(mb, null);
            }
        }
    }
}
