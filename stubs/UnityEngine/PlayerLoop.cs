// Stand-in for the Unity player's loop: the host (stubs/Player and tests) drives frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
        static string pendingLevel;
        static int touchStep = -1, touchFrames;
        static Vector2 touchMove;

        // Name given to the last Application.LoadLevel that has been carried out.
        public static string LoadedLevel { get; private set; }

        // URL given to the last Application.OpenURL.
        public static string LastOpenedURL { get; internal set; }

        // The object under the host's touch, which stands in for the UI camera's raycast; null when
        // the touch is on the bare screen.
        public static GameObject TouchTarget { get; private set; }

        public static void Configure(RuntimePlatform platform, string streamingAssetsPath, string resourcesPath, string persistentDataPath)
        {
            Application.s_Platform = platform;
            Application.s_StreamingAssetsPath = streamingAssetsPath;
            Application.s_PersistentDataPath = persistentDataPath;
            Resources.s_Root = resourcesPath;
        }

        // Destroys every scene object now, DontDestroyOnLoad ones included, WITHOUT sending OnDisable/OnDestroy
        // (the game's state, e.g. its Lua state, may already be gone), and clears the scene, pending
        // Start/Destroy/LoadLevel, coroutines, Time, PlayerPrefs, Screen, the touch and the log callback.
        // Configure's paths and platform are kept. A test that wants OnDestroy should Destroy and RunFrame first.
        public static void Reset()
        {
            foreach (GameObject go in scene)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            scene.Clear();
            pendingDestroy.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            pendingLevel = null;
            LoadedLevel = null;
            LastOpenedURL = null;
            Application.s_LogCallback = null;
            Time.Reset();
            PlayerPrefs.Reset();
            Screen.Reset();
            Input.Reset();
            touchStep = -1;
            TouchTarget = null;
            QualitySettings.Reset();
            Random.Reset();
        }

        // One frame: the touch's next step, Start (pending), FixedUpdate, Update, engine components,
        // coroutines, LateUpdate, OnRenderObject, WaitForEndOfFrame coroutines, then the Destroy calls
        // of the frame and a pending LoadLevel.
        public static void RunFrame()
        {
            Application.s_MainThread = Environment.CurrentManagedThreadId;
            Time.BeginFrame();
            StepTouch();
            RunPendingStarts();
            // Sent exactly once per frame here; Unity sends it once for each whole fixed timestep
            // that has passed, which can be zero or several times a frame.
            Broadcast("FixedUpdate");
            RunPendingStarts();
            Broadcast("Update");
            foreach (GameObject go in SceneSnapshot())
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (!c.destroyed && c.awoken)
                        {
                            c.EngineUpdate();
                        }
                    }
                }
            }
            RunCoroutines(false);
            RunPendingStarts();
            Broadcast("LateUpdate");
            // Sent once per frame here; Unity sends it after each camera renders, so it can come
            // zero or several times a frame.
            Broadcast("OnRenderObject");
            RunCoroutines(true);
            // Here destruction runs after the WaitForEndOfFrame coroutines; Unity carries it out
            // after the Update loop but before rendering, so ahead of them.
            ProcessDestroys();
            // No scene content is loaded: the level only sets LoadedLevel and destroys the roots
            // not marked DontDestroyOnLoad, where Unity would also create the new scene's objects.
            if (pendingLevel != null)
            {
                LoadedLevel = pendingLevel;
                pendingLevel = null;
                foreach (GameObject go in SceneSnapshot())
                {
                    if (!go.destroyed && go.transform.parentRaw == null && !go.dontDestroyOnLoad)
                    {
                        DestroyNow(go);
                    }
                }
                ProcessDestroys();
            }
        }

        // The app quits: every object gets OnApplicationQuit.
        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
        }

        // The input device: a touch goes down on target (null: the bare screen) at the centre of the
        // screen at the next frame, moves by delta in even steps over the frames after it (or stays
        // still for them when delta is zero), and goes up at the frame after those.
        public static void StartTouch(GameObject target, Vector2 delta, int frames)
        {
            TouchTarget = target;
            touchFrames = frames;
            touchMove = new Vector2(delta.x / frames, delta.y / frames);
            touchStep = 0;
            Input.s_MousePosition = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }

        static void StepTouch()
        {
            Input.s_Touching = touchStep >= 0;
            if (touchStep < 0)
            {
                TouchTarget = null;
                return;
            }
            Touch touch = new Touch();
            if (touchStep == 0)
            {
                touch.phase = TouchPhase.Began;
            }
            else if (touchStep <= touchFrames)
            {
                bool still = touchMove.SqrMagnitude() == 0f;
                touch.phase = still ? TouchPhase.Stationary : TouchPhase.Moved;
                touch.deltaPosition = touchMove;
                Input.s_MousePosition = Input.s_MousePosition + touchMove;
            }
            else
            {
                touch.phase = TouchPhase.Ended;
                touchStep = -2;
            }
            touch.position = new Vector2(Input.s_MousePosition.x, Input.s_MousePosition.y);
            Input.s_Touch = touch;
            touchStep++;
        }

        public static List<GameObject> GetRootObjects()
        {
            return scene.FindAll(go => !go.destroyed && go.transform.parentRaw == null);
        }

        // ---- scene bookkeeping ----

        internal static void Register(GameObject go)
        {
            scene.Add(go);
        }

        internal static GameObject[] SceneSnapshot()
        {
            return scene.ToArray();
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type t, string name, int paramCount)
        {
            for (Type k = t; k != typeof(MonoBehaviour); k = k.BaseType)
            {
                foreach (MethodInfo m in k.GetMethods(AnyInstance))
                {
                    if (m.Name == name && m.GetParameters().Length == paramCount)
                    {
                        return m;
                    }
                }
            }
            return null;
        }

        static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        static object Send(Component c, string message)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
            {
                return null;
            }
            MethodInfo m;
            if (!messageCache.TryGetValue((c.GetType(), message), out m))
            {
                m = FindMethod(c.GetType(), message, 0);
                messageCache[(c.GetType(), message)] = m;
            }
            return m == null ? null : Call(mb, m, null);
        }

        // SendMessage: a one-parameter method gets the value, else a parameterless one is called.
        internal static void InvokeMessage(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName, 1) ?? FindMethod(mb.GetType(), methodName, 0);
            // A method that is not found is skipped silently here; Unity's SendMessage, with its
            // default RequireReceiver option, logs an error when nothing receives it.
            if (m != null)
            {
                Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }

        static void Broadcast(string message)
        {
            foreach (GameObject go in SceneSnapshot())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed && mb.started && mb.enableCalled && mb.m_Enabled)
                    {
                        Send(mb, message);
                    }
                }
            }
        }

        // ---- life cycle ----

        internal static void AwakeComponent(Component c)
        {
            if (c.awoken || c.destroyed)
            {
                return;
            }
            c.awoken = true;
            Send(c, "Awake");
            if (c is Behaviour b && b.m_Enabled && !b.destroyed && b.go.activeInHierarchy)
            {
                EnableBehaviour(b);
            }
        }

        internal static void EnableBehaviour(Behaviour b)
        {
            if (b.enableCalled || b.destroyed)
            {
                return;
            }
            b.enableCalled = true;
            Send(b, "OnEnable");
            if (b is MonoBehaviour mb && !mb.started && !pendingStart.Contains(mb))
            {
                pendingStart.Add(mb);
            }
        }

        internal static void DisableBehaviour(Behaviour b, bool deactivating)
        {
            if (deactivating && b is MonoBehaviour mb)
            {
                StopRoutines(mb);
            }
            if (b.enableCalled)
            {
                b.enableCalled = false;
                Send(b, "OnDisable");
            }
        }

        // The object became active in the hierarchy: Awake/OnEnable on it and its active descendants, parents first.
        internal static void ActivateTree(GameObject go)
        {
            if (!go.live || !go.activeSelf)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (!c.awoken)
                {
                    AwakeComponent(c);
                }
                else if (c is Behaviour b && b.m_Enabled)
                {
                    EnableBehaviour(b);
                }
            }
            foreach (Transform t in go.transform.children.ToArray())
            {
                ActivateTree(t.go);
            }
        }

        // The object stopped being active in the hierarchy: OnDisable on it and on its descendants that were active.
        internal static void DeactivateTree(GameObject go, bool root = true)
        {
            if (!go.live || (!root && !go.activeSelf))
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && !c.destroyed)
                {
                    DisableBehaviour(b, true);
                }
            }
            foreach (Transform t in go.transform.children.ToArray())
            {
                DeactivateTree(t.go, false);
            }
        }

        static void RunPendingStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.destroyed || mb.started || !mb.enableCalled)
                    {
                        continue;
                    }
                    mb.started = true;
                    IEnumerator routine = Send(mb, "Start") as IEnumerator;
                    if (routine != null && !mb.destroyed && mb.go.activeInHierarchy)
                    {
                        StartRoutine(mb, routine);
                    }
                }
            }
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj)
        {
            if (!pendingDestroy.Contains(obj))
            {
                pendingDestroy.Add(obj);
            }
        }

        static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch)
                {
                    DestroyNow(o);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.live && go.activeInHierarchy)
                {
                    DeactivateTree(go);
                }
                DestroySubtree(go);
                go.transform.AttachTo(null);
                scene.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b)
                {
                    DisableBehaviour(b, true);
                }
                Destroyed(c);
                c.go.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroySubtree(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components.ToArray())
            {
                if (!c.destroyed)
                {
                    Destroyed(c);
                }
            }
            foreach (Transform t in go.transform.children.ToArray())
            {
                DestroySubtree(t.go);
            }
        }

        // OnDestroy (for a component that had its Awake), then its coroutines stop.
        static void Destroyed(Component c)
        {
            if (c.awoken && !c.go.isTemplate)
            {
                Send(c, "OnDestroy");
            }
            if (c is MonoBehaviour mb)
            {
                StopRoutines(mb);
            }
            c.destroyed = true;
        }

        internal static void RequestLoadLevel(string name)
        {
            pendingLevel = name;
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)owner)
                {
                    co.done = true;
                }
            }
        }

        static void Step(Coroutine co)
        {
            co.waitFor = null;
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Debug.LogException(e);
                return;
            }
            object y = co.routine.Current;
            co.yieldFrame = Time.frameCount;
            if (y is WaitForSeconds w)
            {
                co.resumeTime = Time.time + w.seconds;
            }
            else if (y is IEnumerator nested)
            {
                y = StartRoutine(co.owner, nested);
            }
            co.waitFor = y;
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.waitFor is WaitForEndOfFrame || endOfFrame)
            {
                return co.waitFor is WaitForEndOfFrame && endOfFrame;
            }
            if (Time.frameCount <= co.yieldFrame)
            {
                return false;
            }
            object y = co.waitFor;
            if (y is WaitForSeconds)
            {
                return Time.time >= co.resumeTime;
            }
            if (y is WWW www)
            {
                return www.isDone;
            }
            if (y is Coroutine child)
            {
                return child.done;
            }
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                {
                    continue;
                }
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy)
                {
                    co.done = true;
                }
                else if (Ready(co, endOfFrame))
                {
                    Step(co);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- component types by name (contract 2) ----

        internal static Type FindComponentType(string name)
        {
            Type found;
            if (!componentTypes.TryGetValue(name, out found))
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    found = Array.Find(types, t => t != null && (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t));
                    if (found != null)
                    {
                        break;
                    }
                }
                componentTypes[name] = found;
            }
            return found;
        }
    }
}
