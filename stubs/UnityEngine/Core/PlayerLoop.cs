// Stand-in for Unity's player loop: the host and tests drive frames from code.
//
//   PlayerLoop.Step(frameSeconds)          one frame: pending scene loads, Start, FixedUpdate, Update,
//                                          Invokes, coroutines, LateUpdate,
//                                          WaitForEndOfFrame coroutines, then the Destroy calls of the frame
//   PlayerLoop.RunFrames(n)                n frames of FrameSeconds each
//   PlayerLoop.RunFor(seconds)             frames until that much loop time has passed
//   PlayerLoop.RunUntil(cond, maxSeconds)  frames until cond() holds (true) or maxSeconds passed (false)
//   PlayerLoop.Reset()                     drops every object, coroutine, cached asset and the clock:
//                                          a clean world for the next test (no magic method is called)
//   PlayerLoop.Quit()                      ends the Run* loops (Application.Quit); Reset clears it
//
// FrameSeconds is the game time of one frame (default 1/30 s). Speed paces the Run* methods: loop seconds per
// wall-clock second (default 1 = real time; 0 = no waiting at all), so replies from other threads can arrive.
// Time.realtimeSinceStartup is the loop's unscaled time. FixedUpdate runs once per frame.
// Magic methods (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy) of any
// visibility are found by reflection, the most derived one without parameters; an exception in one is
// logged with Debug.LogError and the frame goes on, as in Unity.
// A GameObject's hierarchy path is the names from its root down, joined by '/' (PathOf); Roots() lists
// the live root objects (not templates) in order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static float FrameSeconds = 1f / 30f;
        public static float Speed = 1f;
        public static bool QuitRequested { get; private set; }

        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<GameObject> s_All = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Object> s_ToDestroy = new List<Object>();
        static readonly List<KeyValuePair<string, AsyncOperation>> s_SceneLoads = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly Dictionary<Type, MagicMethods> s_Magic = new Dictionary<Type, MagicMethods>();
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string methodName;
            public float time;
            public float repeatRate;
        }

        sealed class MagicMethods
        {
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
        }

        // ---- driving the loop ----

        public static void Step(float frameSeconds)
        {
            Time.frameCount++;
            // Not clamped by a maximum delta as Unity does with Time.maximumDeltaTime: Step(1f) at
            // timeScale 1 gives deltaTime 1 here, where Unity would cap it at its default of about
            // 0.33 s.
            Time.deltaTime = frameSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += frameSeconds;

            foreach (KeyValuePair<string, AsyncOperation> load in s_SceneLoads.ToArray())
            {
                s_SceneLoads.Remove(load);
                SceneManager.Load(load.Key);
                load.Value.Finish();
            }
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (!b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    // The return value is thrown away, so a Start declared as IEnumerator only
                    // creates its enumerator and its body never runs, whereas Unity runs such a
                    // Start as a coroutine.
                    Call(b, Magic(b).Start);
                }
            }
            Phase(m => m.FixedUpdate);
            Phase(m => m.Update);
            RunInvokes();
            RunCoroutines(false);
            Phase(m => m.LateUpdate);
            // Unity resumes WaitForEndOfFrame coroutines after the frame is rendered; nothing is
            // rendered here, so they simply run after LateUpdate.
            RunCoroutines(true);
            while (s_ToDestroy.Count > 0)
            {
                Object[] list = s_ToDestroy.ToArray();
                s_ToDestroy.Clear();
                foreach (Object o in list)
                    DestroyNow(o);
            }
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n && !QuitRequested; i++)
                PacedStep();
        }

        public static void RunFor(float seconds)
        {
            float end = Time.realtimeSinceStartup + seconds;
            while (Time.realtimeSinceStartup < end && !QuitRequested)
                PacedStep();
        }

        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            float end = Time.realtimeSinceStartup + maxSeconds;
            while (!cond())
            {
                if (Time.realtimeSinceStartup >= end || QuitRequested)
                    return false;
                PacedStep();
            }
            return true;
        }

        static void PacedStep()
        {
            long start = s_Clock.ElapsedTicks;
            Step(FrameSeconds);
            if (Speed > 0f)
            {
                double wait = FrameSeconds / Speed - (s_Clock.ElapsedTicks - start) / (double)Stopwatch.Frequency;
                if (wait > 0)
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
        }

        public static void Quit()
        {
            // Only sets the flag: no OnApplicationQuit, OnDisable or OnDestroy is called and
            // nothing is destroyed, unlike a real Unity quit.
            QuitRequested = true;
        }

        public static void Reset()
        {
            foreach (GameObject go in s_All)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            s_All.Clear();
            roots.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_ToDestroy.Clear();
            s_SceneLoads.Clear();
            Resources.cache.Clear();
            SceneManager.Reset();
            Time.frameCount = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.realtimeSinceStartup = 0f;
            Time.timeScale = 1f;
            QuitRequested = false;
        }

        // ---- the world ----

        public static IEnumerable<GameObject> Roots()
        {
            foreach (Transform t in roots.ToArray())
            {
                if (!t.gameObject.asset)
                    yield return t.gameObject;
            }
        }

        public static string PathOf(GameObject go)
        {
            Transform parent = go.transform.parent;
            return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return s_All.ToArray();
        }

        internal static IEnumerable<Object> LiveObjects(Type type)
        {
            foreach (GameObject go in s_All.ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (Component c in go.components.ToArray())
                {
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled))
                        yield return c;
                }
            }
        }

        internal static void Register(GameObject go)
        {
            s_All.Add(go);
            roots.Add(go.transform);
        }

        internal static void ParentChanged(GameObject go)
        {
            if (go.transform.parent == null)
            {
                if (!roots.Contains(go.transform))
                    roots.Add(go.transform);
            }
            else
                roots.Remove(go.transform);
        }

        internal static void UnloadScene()
        {
            foreach (Transform root in roots.ToArray())
            {
                if (!root.gameObject.dontDestroyOnLoad && !root.gameObject.asset)
                    DestroyNow(root.gameObject);
            }
        }

        internal static void QueueSceneLoad(string sceneName, AsyncOperation operation)
        {
            s_SceneLoads.Add(new KeyValuePair<string, AsyncOperation>(sceneName, operation));
        }

        // ---- components and their lifecycle ----

        internal static Component AddComponent(GameObject go, Type type, bool required)
        {
            foreach (RequireComponent require in required ? type.GetCustomAttributes(typeof(RequireComponent), true) : new object[0])
            {
                foreach (Type needed in new[] { require.m_Type0, require.m_Type1 })
                {
                    if (needed != null && !HasComponent(go, needed))
                        AddComponent(go, needed, true);
                }
            }
            if (type == typeof(Transform) || type == typeof(RectTransform))
                return go.transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour b)
            {
                s_Behaviours.Add(b);
                if (go.activeInHierarchy)
                    Activate(b);
            }
            return c;
        }

        static bool HasComponent(GameObject go, Type type)
        {
            foreach (Component c in go.components)
            {
                if (type.IsInstanceOfType(c))
                    return true;
            }
            return false;
        }

        // Awake once, then OnEnable when enabled.
        static void Activate(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, Magic(b).Awake);
            }
            if (b.enabledFlag && !b.destroyed && b.gameObject.activeInHierarchy)
                Call(b, Magic(b).OnEnable);
        }

        static void Deactivate(MonoBehaviour b)
        {
            if (b.awoken && b.enabledFlag)
                Call(b, Magic(b).OnDisable);
            StopCoroutines(b, c => true);
        }

        // Called after activeSelf, the parent or the asset flag changed; `was` is the old activeInHierarchy.
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now != was)
                Propagate(go, now);
        }

        // Calls the lifecycle of go and of the descendants whose own activeSelf is true.
        static void Propagate(GameObject go, bool now)
        {
            if (go.destroyed)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    if (now)
                        Activate(b);
                    else
                        Deactivate(b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeFlag)
                    Propagate(child.gameObject, now);
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (behaviour is MonoBehaviour b && b.gameObject != null && b.gameObject.activeInHierarchy)
            {
                if (b.enabledFlag)
                    Activate(b);
                else if (b.awoken)
                    Call(b, Magic(b).OnDisable);
            }
        }

        internal static void DestroyLater(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !s_ToDestroy.Contains(obj))
                s_ToDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    Propagate(go, false);
                Transform parent = go.transform.parent;
                if (parent != null)
                    parent.children.Remove(go.transform);
                roots.Remove(go.transform);
                Dispose(go);
            }
            else if (obj is Component c && !(obj is Transform))
            {
                if (c is MonoBehaviour b)
                {
                    if (b.gameObject.activeInHierarchy)
                        Deactivate(b);
                    if (b.awoken)
                        Call(b, Magic(b).OnDestroy);
                    Forget(b);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (!(obj is Component))
                obj.destroyed = true;
        }

        static void Dispose(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                Dispose(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    if (b.awoken)
                        Call(b, Magic(b).OnDestroy);
                    Forget(b);
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            s_All.Remove(go);
        }

        static void Forget(MonoBehaviour b)
        {
            b.destroyed = true;
            s_Behaviours.Remove(b);
            StopCoroutines(b, c => true);
            s_Invokes.RemoveAll(i => i.owner == b);
        }

        static void Phase(Func<MagicMethods, MethodInfo> pick)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.started && !b.destroyed && b.isActiveAndEnabled)
                {
                    MethodInfo m = pick(Magic(b));
                    if (m != null)
                        Call(b, m);
                }
            }
        }

        static MagicMethods Magic(MonoBehaviour b)
        {
            Type type = b.GetType();
            if (!s_Magic.TryGetValue(type, out MagicMethods magic))
            {
                magic = new MagicMethods();
                foreach (FieldInfo slot in typeof(MagicMethods).GetFields())
                    slot.SetValue(magic, FindMethod(type, slot.Name, 0));
                s_Magic[type] = magic;
            }
            return magic;
        }

        static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition)
                        return m;
                }
            }
            return null;
        }

        static object Call(MonoBehaviour b, MethodInfo m, params object[] args)
        {
            if (m == null)
                return null;
            try
            {
                return m.Invoke(b, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // Unity reports an uncaught exception from a magic method with LogType.Exception;
                // here its text goes through Debug.LogError instead.
                Debug.LogError(e.InnerException.ToString());
                return null;
            }
        }

        internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue)
        {
            if (!go.activeInHierarchy)
                return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b)
                {
                    MethodInfo m = hasValue ? FindMethod(b.GetType(), methodName, 1) : null;
                    if (m != null)
                        Call(b, m, value);
                    else if ((m = FindMethod(b.GetType(), methodName, 0)) != null)
                        Call(b, m);
                    received |= m != null;
                }
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            s_Invokes.Add(new Invocation { owner = owner, methodName = methodName, time = Time.time + time, repeatRate = repeatRate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string methodName)
        {
            s_Invokes.RemoveAll(i => i.owner == owner && i.methodName == methodName);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in s_Invokes.ToArray())
            {
                if (i.time > Time.time || !s_Invokes.Contains(i))
                    continue;
                if (i.repeatRate < 0f)
                    s_Invokes.Remove(i);
                else
                    i.time += i.repeatRate;
                MethodInfo m = FindMethod(i.owner.GetType(), i.methodName, 0);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.methodName + " couldn't be called.");
                Call(i.owner, m);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
        {
            MethodInfo m = (hasValue ? FindMethod(owner.GetType(), methodName, 1) : null) ?? FindMethod(owner.GetType(), methodName, 0);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)Call(owner, m, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
            return StartCoroutine(owner, routine, methodName);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, methodName = methodName, root = routine };
            c.stack.Push(routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.owner == owner && which(c))
                {
                    c.done = true;
                    s_Coroutines.Remove(c);
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.done && Ready(c, endOfFrame))
                    Advance(c);
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.waitingOn;
            if (w is WaitForEndOfFrame)
                return endOfFrame;
            if (endOfFrame || Time.frameCount <= c.yieldFrame)
                return false;
            if (w is WaitForSeconds)
                return Time.time >= c.resumeTime;
            if (w is CustomYieldInstruction custom)
                return !custom.keepWaiting;
            if (w is AsyncOperation operation)
                return operation.isDone;
            if (w is Coroutine inner)
                return inner.done;
            return true;
        }

        // Runs the coroutine until it waits or ends.
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    more = false;
                    c.stack.Clear();
                }
                if (c.done)
                    return;
                if (!more)
                {
                    if (c.stack.Count > 0)
                        c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                        s_Coroutines.Remove(c);
                        return;
                    }
                    continue;
                }
                object w = top.Current;
                if (w is CustomYieldInstruction custom)
                {
                    if (!custom.keepWaiting)
                        continue;
                }
                else if (w is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                else if (w is Coroutine inner && inner.done)
                    continue;
                else if (w is AsyncOperation operation && operation.isDone)
                    continue;
                else if (w is WaitForSeconds seconds)
                    c.resumeTime = Time.time + seconds.seconds;
                c.waitingOn = w;
                c.yieldFrame = Time.frameCount;
                return;
            }
        }
    }
}
