// Stand-in for Unity's player loop: life cycle, frame loop, coroutines, Invoke, Destroy and Instantiate.
// Engine.Tick/Reset (and the input helpers in EventSystems.cs) are the stand-in-only entry points the host and tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal interface ITicker { void EngineTick(float dt); }

        [ThreadStatic] internal static GameObject s_Constructing;
        internal static int s_Suspend;          // > 0: building a tree, no Awake/OnEnable yet
        internal static bool s_BuildingAsset;   // new GameObjects become assets (prefab templates), outside the scene
        internal static bool s_InTick;
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<ITicker> s_Tickers = new List<ITicker>();
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static float s_FixedTime;
        static bool s_Quit;
        internal static Action s_PendingLoad;
        /// <summary>Stand-in only: hooks run once per frame after Update (DOTween uses it).</summary>
        internal static Action<float> s_AfterUpdate;
        internal static Action s_OnReset;

        /// <summary>Stand-in only: true once the game called Application.Quit.</summary>
        public static bool QuitRequested { get { return s_Quit; } }

        class InvokeEntry { public MonoBehaviour Owner; public string Name; public float Due; public float Repeat; public bool Dead; }

        // ---------------------------------------------------------------- the frame
        /// <summary>Stand-in only: runs one frame of dt seconds (Unity's order: Start, FixedUpdate steps with physics, Update,
        /// Invoke/coroutines, tweens and animation, LateUpdate, destruction, end-of-frame coroutines, pending level load).</summary>
        public static void Tick(float dt)
        {
            if (s_InTick) throw new InvalidOperationException("Engine.Tick is not re-entrant");
            s_InTick = true;
            try
            {
                Time.BeginFrame(dt);
                RunStarts();
                float fdt = Time.fixedDeltaTime;
                while (fdt > 0 && s_FixedTime + fdt <= Time.time + 1e-5f)
                {
                    s_FixedTime += fdt;
                    Time.s_InFixed = true; Time.s_FixedTime = s_FixedTime;
                    try
                    {
                        RunStarts();
                        Broadcast(Msg.FixedUpdate);
                        Physics.Step();
                        ResumeCoroutines(WaitFixed);
                    }
                    finally { Time.s_InFixed = false; }
                }
                RunStarts();
                Broadcast(Msg.Update);
                RunInvokes();
                ResumeCoroutines(WaitFrame);
                if (s_AfterUpdate != null) Safe(() => s_AfterUpdate(Time.deltaTime));
                foreach (var t in s_Tickers.ToArray()) { var c = (Component)t; if (Object.Alive(c) && c.m_GameObject.activeInHierarchy) Safe(() => t.EngineTick(Time.deltaTime)); }
                Broadcast(Msg.LateUpdate);
                RunDestroyQueue();
                ResumeCoroutines(WaitEnd);
                RunDestroyQueue();
                Compact();
                if (s_PendingLoad != null) { var l = s_PendingLoad; s_PendingLoad = null; Safe(l); }
            }
            finally { Input.EndFrame(); s_InTick = false; }
        }

        /// <summary>Stand-in only: runs frames of dt seconds until the given seconds of game time have passed.</summary>
        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-6f; t += dt) Tick(dt);
        }

        /// <summary>Stand-in only: destroys every object (OnDisable/OnDestroy run) and clears the stand-in's state
        /// (time, input, coroutines, tweens, Resources cache, PlayerPrefs cache, log, quit flag).</summary>
        public static void Reset()
        {
            foreach (var go in s_Objects.ToArray()) if (!go.m_Destroyed && go.m_Transform.m_Parent == null) Safe(() => DestroyNow(go));
            s_Objects.Clear(); s_Behaviours.Clear(); s_Tickers.Clear(); s_Colliders.Clear(); s_PendingStart.Clear();
            s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear();
            s_FixedTime = 0; s_Quit = false; s_PendingLoad = null; s_Suspend = 0; s_BuildingAsset = false; s_InTick = false;
            Time.ResetClock(); Input.ResetAll(); Resources.ClearCache(); PlayerPrefs.ClearCache(); Physics.ResetState();
            Application.ResetState(); Screen.ResetState(); Camera.s_Current = null;
            if (s_OnReset != null) s_OnReset();
            Debug.TakeLog();
        }

        internal static void Quit()
        {
            if (s_Quit) return;
            s_Quit = true;
            Broadcast(Msg.OnApplicationQuit, false);
        }

        static void Compact()
        {
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Tickers.RemoveAll(t => ((Object)t).m_Destroyed);
            s_Colliders.RemoveAll(c => c.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done);
            s_Invokes.RemoveAll(i => i.Dead);
        }

        internal static void Safe(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---------------------------------------------------------------- magic methods (found by reflection, private too)
        internal enum Msg { Awake, Start, Update, FixedUpdate, LateUpdate, OnEnable, OnDisable, OnDestroy, OnTriggerEnter, OnTriggerStay, OnTriggerExit, OnCollisionEnter, OnCollisionStay, OnCollisionExit, OnApplicationQuit, OnApplicationPause, OnApplicationFocus, OnLevelWasLoaded, Count }
        static readonly Dictionary<Type, MethodInfo[]> s_Methods = new Dictionary<Type, MethodInfo[]>();
        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo FindMethod(Type type, string name, int maxParams)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo best = null;
                foreach (var m in t.GetMethods(AllInstance))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= maxParams && (best == null || m.GetParameters().Length > best.GetParameters().Length)) best = m;
                if (best != null) return best;
            }
            return null;
        }

        static MethodInfo[] Methods(Type type)
        {
            MethodInfo[] a;
            if (!s_Methods.TryGetValue(type, out a))
            {
                a = new MethodInfo[(int)Msg.Count];
                for (int i = 0; i < a.Length; i++) a[i] = FindMethod(type, ((Msg)i).ToString(), 1);
                s_Methods[type] = a;
            }
            return a;
        }

        internal static bool Has(MonoBehaviour mb, Msg msg) { return Methods(mb.GetType())[(int)msg] != null; }

        internal static object Call(MonoBehaviour mb, Msg msg, object arg = null)
        {
            var m = Methods(mb.GetType())[(int)msg];
            if (m == null) return null;
            object r = null;
            Safe(() => r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }));
            return r;
        }

        static void Broadcast(Msg msg, bool needStarted = true)
        {
            foreach (var mb in s_Behaviours.ToArray())
            {
                // Behaviours run in the order they were registered; unlike Unity, no script
                // execution order setting is applied.
                if (mb.m_Destroyed || !Has(mb, msg) || (needStarted && !mb.m_Started) || !mb.isActiveAndEnabled) continue;
                Call(mb, msg);
            }
        }

        // ---------------------------------------------------------------- objects and components
        internal static void Register(GameObject go)
        {
            if (s_BuildingAsset) { go.m_IsAsset = true; return; }
            s_Objects.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (var g in s_Objects.ToArray()) if (!g.m_Destroyed) yield return g;
        }

        /// <summary>Stand-in only: the scene's root objects (alive, active or not), in creation order.</summary>
        public static GameObject[] Roots()
        {
            var l = new List<GameObject>();
            foreach (var g in s_Objects) if (!g.m_Destroyed && g.m_Transform.m_Parent == null) l.Add(g);
            return l.ToArray();
        }

        /// <summary>Stand-in only: the nth active object (1 = the first, scene order) whose path from its root is the given
        /// path or ends with "/" + path; what the host's commands and the tests click and read.</summary>
        public static GameObject FindActive(string path, int nth = 1)
        {
            foreach (var root in Roots())
                foreach (var t in root.GetComponentsInChildren<Transform>())
                {
                    string full = PathOf(t);
                    if (t.gameObject.activeInHierarchy && (full == path || full.EndsWith("/" + path)) && --nth == 0) return t.gameObject;
                }
            return null;
        }

        static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

        internal static GameObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool rooted = path.StartsWith("/");
            var parts = path.Trim('/').Split('/');
            foreach (var g in LiveObjects())
            {
                if (!g.activeInHierarchy || g.m_Name != parts[parts.Length - 1]) continue;
                var t = g.m_Transform; int i = parts.Length - 1;
                while (i > 0 && t.m_Parent != null && t.m_Parent.m_GameObject.m_Name == parts[i - 1]) { t = t.m_Parent; i--; }
                if (i == 0 && (!rooted || t.m_Parent == null)) return g;
            }
            return null;
        }

        internal static Component Attach(GameObject go, Type type)
        {
            var prev = s_Constructing;
            s_Constructing = go;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            finally { s_Constructing = prev; }
            c.m_GameObject = go;
            go.m_Components.Add(c);
            var tr = c as Transform;
            if (tr != null) go.m_Transform = tr;
            if (!go.m_IsAsset)
            {
                var mb = c as MonoBehaviour; if (mb != null) s_Behaviours.Add(mb);
                var tk = c as ITicker; if (tk != null) s_Tickers.Add(tk);
                var col = c as Collider; if (col != null) s_Colliders.Add(col);
            }
            return c;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go == null || go.m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed");
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.m_Transform is RectTransform)) MakeRect(go);
                return go.m_Transform;
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && go.GetComponent(type) != null) return null;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
            var c = Attach(go, type);
            if (s_Suspend == 0 && go.activeInHierarchy) ActivateComponent(c);
            return c;
        }

        // Replaces a plain Transform by a RectTransform (as Unity does when a UI component arrives).
        internal static void MakeRect(GameObject go)
        {
            var old = go.m_Transform;
            var prev = s_Constructing; s_Constructing = go;
            RectTransform r;
            try { r = new RectTransform(); } finally { s_Constructing = prev; }
            r.m_GameObject = go;
            r.m_LocalPosition = old.m_LocalPosition; r.m_LocalRotation = old.m_LocalRotation; r.m_LocalScale = old.m_LocalScale;
            r.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = r;
            r.m_Children.AddRange(old.m_Children);
            foreach (var ch in r.m_Children) ch.m_Parent = r;
            go.m_Components[go.m_Components.IndexOf(old)] = r;
            go.m_Transform = r;
            old.m_Destroyed = true;
        }

        // ---------------------------------------------------------------- activation
        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_Destroyed || go.m_ActiveSelf == value) return;
            bool was = go.activeInHierarchy;
            go.m_ActiveSelf = value;
            bool now = go.activeInHierarchy;
            if (was != now && s_Suspend == 0) { if (now) ActivateTree(go); else DeactivateTree(go); }
        }

        internal static void ParentChanged(Transform t, bool wasActive)
        {
            bool now = t.m_GameObject.activeInHierarchy;
            if (wasActive != now && s_Suspend == 0) { if (now) ActivateTree(t.m_GameObject); else DeactivateTree(t.m_GameObject); }
        }

        internal static void ActivateTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray()) { if (!go.activeInHierarchy) return; ActivateComponent(c); }
            foreach (var ch in go.m_Transform.m_Children.ToArray()) if (ch.m_GameObject.m_ActiveSelf && go.activeInHierarchy) ActivateTree(ch.m_GameObject);
        }

        static void DeactivateTree(GameObject go)
        {
            foreach (var ch in go.m_Transform.m_Children.ToArray()) if (ch.m_GameObject.m_ActiveSelf) DeactivateTree(ch.m_GameObject);
            foreach (var c in go.m_Components.ToArray()) DeactivateComponent(c);
        }

        static void ActivateComponent(Component c)
        {
            if (c.m_Destroyed || c.m_GameObject.m_IsAsset) return;
            var mb = c as MonoBehaviour;
            if (mb == null)
            {
                var b = c as Behaviour;
                if (b == null || b.m_Enabled) Safe(() => c.OnEngineEnable());
                return;
            }
            if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, Msg.Awake); }
            if (mb.m_Enabled && !mb.m_EnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) EnableMb(mb);
        }

        static void DeactivateComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) { Safe(() => c.OnEngineDisable()); return; }
            StopCoroutines(mb, co => true);
            if (mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, Msg.OnDisable); }
        }

        static void EnableMb(MonoBehaviour mb)
        {
            mb.m_EnableCalled = true;
            Call(mb, Msg.OnEnable);
            if (!mb.m_Started && !mb.m_StartQueued) { mb.m_StartQueued = true; s_PendingStart.Add(mb); }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_Destroyed || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy || s_Suspend > 0) return;
            var mb = b as MonoBehaviour;
            if (mb == null) { if (b.m_Enabled) Safe(() => b.OnEngineEnable()); else Safe(() => b.OnEngineDisable()); return; }
            if (!mb.m_Awoken) return;
            if (b.m_Enabled && !mb.m_EnableCalled) EnableMb(mb);
            else if (!b.m_Enabled && mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, Msg.OnDisable); }
        }

        static void RunStarts()
        {
            while (s_PendingStart.Count > 0)
            {
                var batch = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (var mb in batch)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Destroyed || mb.m_Started || !mb.isActiveAndEnabled) continue;
                    mb.m_Started = true;
                    var r = Call(mb, Msg.Start) as IEnumerator;
                    if (r != null) StartCoroutine(mb, r, "Start");
                }
            }
        }

        // ---------------------------------------------------------------- destruction
        internal static void Destroy(Object obj, float t)
        {
            if (!Object.Alive(obj)) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            if (IsAsset(obj)) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
        }

        static void RunDestroyQueue()
        {
            for (int guard = 0; guard < 16; guard++)
            {
                var due = s_DestroyQueue.FindAll(p => p.Value <= Time.time + 1e-6f);
                if (due.Count == 0) return;
                s_DestroyQueue.RemoveAll(p => p.Value <= Time.time + 1e-6f);
                foreach (var p in due) if (Object.Alive(p.Key)) Safe(() => DestroyNow(p.Key));
            }
        }

        static bool IsAsset(Object o) { var c = o as Component; return c != null && c.m_GameObject != null ? c.m_GameObject.m_IsAsset : (o is GameObject && o.m_IsAsset); }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (IsAsset(obj)) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
            var go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) DeactivateTree(go);
                DestroyTree(go);
                if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
                go.m_Transform.m_Parent = null;
                return;
            }
            var c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                if (c.m_GameObject != null && c.m_GameObject.activeInHierarchy) DeactivateComponent(c);
                DestroyComponent(c);
                if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var ch in go.m_Transform.m_Children.ToArray()) DestroyTree(ch.m_GameObject);
            foreach (var c in go.m_Components.ToArray()) DestroyComponent(c);
            go.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
                if (mb.m_Awoken && !mb.m_Destroyed) Call(mb, Msg.OnDestroy);
            }
            c.m_Destroyed = true;
        }

        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target is Component ? ((Component)target).m_GameObject : null);
            // For a child object this keeps its whole root, whereas Unity's DontDestroyOnLoad only
            // works on root objects and warns when given a child.
            if (go != null) go.m_Transform.root.m_GameObject.m_Kept = true;
        }

        /// <summary>Destroys every root that is not kept by DontDestroyOnLoad (a level change).</summary>
        internal static void DestroySceneObjects()
        {
            foreach (var go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_Kept) Safe(() => DestroyNow(go));
            s_DestroyQueue.Clear();
            Compact();
        }

        internal static void LevelLoaded(int index)
        {
            foreach (var mb in s_Behaviours.ToArray()) if (!mb.m_Destroyed && mb.isActiveAndEnabled && Has(mb, Msg.OnLevelWasLoaded)) Call(mb, Msg.OnLevelWasLoaded, index);
        }

        // ---------------------------------------------------------------- coroutines
        internal const int WaitFrame = 0, WaitEnd = 1, WaitFixed = 2;

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy || mb.m_Destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = mb, m_Root = routine, m_MethodName = name };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, string methodName, object value, bool hasValue)
        {
            var m = FindMethod(mb.GetType(), methodName, 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator r;
            try { r = (IEnumerator)m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            return StartCoroutine(mb, r, methodName);
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (var co in s_Coroutines) if (co.m_Owner == mb && !co.m_Done && which(co)) co.m_Done = true;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                var top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { co.m_Done = true; Debug.LogException(e); return; }
                if (co.m_Done) return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                    continue;
                }
                object y = top.Current;
                co.m_YieldFrame = Time.frameCount; co.m_Ready = null; co.m_Wait = WaitFrame; co.m_ResumeAt = 0;
                if (y is IEnumerator && !(y is CustomYieldInstruction)) { co.m_Stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) co.m_ResumeAt = Time.time + ((WaitForSeconds)y).m_Seconds;
                else if (y is WaitForEndOfFrame) co.m_Wait = WaitEnd;
                else if (y is WaitForFixedUpdate) co.m_Wait = WaitFixed;
                else if (y is Coroutine) { var other = (Coroutine)y; co.m_Ready = () => other.m_Done; }
                else if (y is AsyncOperation) { var op = (AsyncOperation)y; co.m_Ready = () => op.isDone; }
                else if (y is CustomYieldInstruction) { var ci = (CustomYieldInstruction)y; co.m_Ready = () => !ci.keepWaiting; }
                return;
            }
        }

        static void ResumeCoroutines(int kind)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_Wait != kind) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; continue; }
                if (kind == WaitFrame)
                {
                    if (co.m_YieldFrame >= Time.frameCount || Time.time + 1e-6f < co.m_ResumeAt) continue;
                    if (co.m_Ready != null)
                    {
                        bool ok = false;
                        Safe(() => ok = co.m_Ready());
                        if (!ok) continue;
                    }
                }
                Step(co);
            }
        }

        // ---------------------------------------------------------------- Invoke
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            if (FindMethod(mb.GetType(), name, 0) == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
            s_Invokes.Add(new InvokeEntry { Owner = mb, Name = name, Due = Time.time + Math.Max(0f, time), Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            foreach (var i in s_Invokes) if (i.Owner == mb && (name == null || i.Name == name)) i.Dead = true;
        }

        static void RunInvokes()
        {
            foreach (var i in s_Invokes.ToArray())
            {
                if (i.Dead) continue;
                if (i.Owner.m_Destroyed) { i.Dead = true; continue; }
                if (Time.time + 1e-6f < i.Due) continue;
                if (i.Repeat > 0) i.Due += i.Repeat; else i.Dead = true;
                var m = FindMethod(i.Owner.GetType(), i.Name, 0);
                if (m != null) Safe(() => m.Invoke(i.Owner, null));
            }
        }

        // ---------------------------------------------------------------- Instantiate
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original is Component ? ((Component)original).m_GameObject : null);
            if (srcGo == null)
            {
                var copy = original.CloneAsset();
                copy.m_IsAsset = false;
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root;
            s_Suspend++;
            try
            {
                root = CopyTree(srcGo, map);
                root.m_Name = srcGo.m_Name + "(Clone)";
                foreach (var kv in new List<KeyValuePair<Object, Object>>(map))
                {
                    var sc = kv.Key as Component;
                    if (sc == null || sc is Transform) continue;
                    CopyFields(sc, kv.Value, map, 0);
                    var sb = sc as Behaviour; if (sb != null) ((Behaviour)kv.Value).m_Enabled = sb.m_Enabled;
                }
                var rt = root.m_Transform;
                if (parent != null) rt.SetParent(parent, false);
                if (pos.HasValue) { rt.position = pos.Value; rt.rotation = rot.Value; }
                else if (worldSpace && parent != null) { rt.position = srcGo.m_Transform.position; rt.rotation = srcGo.m_Transform.rotation; }
            }
            finally { s_Suspend--; }
            if (root.activeInHierarchy) ActivateTree(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var st = src.m_Transform;
            var dst = new GameObject(src.m_Name, st is RectTransform);
            dst.m_ActiveSelf = src.m_ActiveSelf; dst.m_Tag = src.m_Tag; dst.m_Layer = src.m_Layer;
            var dt = dst.m_Transform;
            dt.m_LocalPosition = st.m_LocalPosition; dt.m_LocalRotation = st.m_LocalRotation; dt.m_LocalScale = st.m_LocalScale;
            var sr = st as RectTransform;
            if (sr != null) { var dr = (RectTransform)dt; dr.m_AnchorMin = sr.m_AnchorMin; dr.m_AnchorMax = sr.m_AnchorMax; dr.m_Pivot = sr.m_Pivot; dr.m_SizeDelta = sr.m_SizeDelta; }
            map[src] = dst; map[st] = dt;
            foreach (var c in src.m_Components) if (!(c is Transform) && !c.m_Destroyed) map[c] = Attach(dst, c.GetType());
            foreach (var ch in st.m_Children)
            {
                if (ch.m_GameObject.m_Destroyed) continue;
                var cc = CopyTree(ch.m_GameObject, map);
                cc.m_Transform.m_Parent = dt; dt.m_Children.Add(cc.m_Transform);
            }
            return dst;
        }

        static readonly object Skip = new object();
        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>The fields Unity would serialize: public or [SerializeField], not static/readonly/[NonSerialized];
        /// for the stand-in's own types every field that is not [NonSerialized].</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> l;
            if (s_Fields.TryGetValue(type, out l)) return l;
            l = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(AllInstance))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    bool stub = t.Assembly == typeof(Engine).Assembly;
                    if (stub || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) l.Add(f);
                }
            s_Fields[type] = l;
            return l;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (var f in SerializedFields(src.GetType()))
            {
                var v = CopyValue(f.GetValue(src), f.FieldType, map, depth);
                if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
            }
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t == typeof(object)) return false; // Unity never serializes object fields (System.Object carries [Serializable] in .NET)
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsGenericType && !(t.Assembly == typeof(Engine).Assembly)) return false;
            return t.Assembly == typeof(Engine).Assembly || t.IsSerializable;
        }

        static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (!IsSerializableType(type)) return Skip;
            // A null value stays null in the copy, whereas Unity's serializer gives a null field
            // of a plain serializable class a new default instance.
            if (v == null) return null;
            var o = v as Object;
            if (o != null) { Object r; return map.TryGetValue(o, out r) ? r : o; }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            // Values nested deeper than depth 7 are dropped here, so the field keeps the new
            // component's own value or the element becomes null, whereas Unity's serializer allows
            // ten levels.
            if (depth > 7) return Skip;
            var arr = v as Array;
            if (arr != null)
            {
                var et = t.GetElementType();
                var na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) { var e = CopyValue(arr.GetValue(i), et, map, depth + 1); na.SetValue(ReferenceEquals(e, Skip) ? null : e, i); }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0];
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { var c = CopyValue(e, et, map, depth + 1); nl.Add(ReferenceEquals(c, Skip) ? null : c); }
                return nl;
            }
            object copy;
            if (t.IsValueType) copy = v;   // boxed copy
            else
            {
                try { copy = Activator.CreateInstance(t, true); }
                catch (Exception) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            }
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
