// Stand-in for Unity's Object, GameObject, Component and Behaviour (the object model; the life cycle is in Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] internal bool m_IsAsset;
        [NonSerialized] internal string m_Name = "";
        [NonSerialized] internal int m_Id = System.Threading.Interlocked.Increment(ref s_NextId);
        [NonSerialized] HideFlags m_HideFlags;
        static int s_NextId;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        public HideFlags hideFlags { get { return m_HideFlags; } set { m_HideFlags = value; } }
        public int GetInstanceID() { return m_Id; }
        public override int GetHashCode() { return m_Id; }
        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return Compare(this, o);
        }
        public override string ToString() { return m_Destroyed ? "null" : name + " (" + GetType().FullName + ")"; }
        internal virtual Object CloneAsset() { var o = (Object)MemberwiseClone(); o.m_Id = System.Threading.Interlocked.Increment(ref s_NextId); o.m_Destroyed = false; return o; }

        internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }
        static bool Compare(Object x, Object y)
        {
            bool xn = ReferenceEquals(x, null), yn = ReferenceEquals(y, null);
            if (xn && yn) return true;
            if (yn) return !Alive(x);
            if (xn) return !Alive(y);
            return ReferenceEquals(x, y);
        }
        public static bool operator ==(Object x, Object y) { return Compare(x, y); }
        public static bool operator !=(Object x, Object y) { return !Compare(x, y); }
        public static implicit operator bool(Object o) { return Alive(o); }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Engine.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Engine.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Engine.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Engine.Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, true, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { foreach (var o in Engine.FindObjects(type, true)) return o; return null; }
        public static T[] FindObjectsOfType<T>() where T : Object { var l = new List<T>(); foreach (var o in Engine.FindObjects(typeof(T), false)) l.Add((T)o); return l.ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return new List<Object>(Engine.FindObjects(type, false)).ToArray(); }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal Transform m_Transform;
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal string m_Tag = "Untagged";
        [NonSerialized] internal int m_Layer;
        [NonSerialized] internal bool m_Kept;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool rect)
        {
            m_Name = name ?? "";
            Engine.Register(this);
            Engine.Attach(this, rect ? typeof(RectTransform) : typeof(Transform));
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy { get { return !m_Destroyed && m_ActiveSelf && !m_IsAsset && (m_Transform == null || m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        // For prefab templates (outside the scene) "active" means active within their own tree, as for Unity's prefab assets.
        internal bool ActiveForSearch { get { return m_IsAsset ? !m_Destroyed && m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.ActiveForSearch) : activeInHierarchy; } }
        public void SetActive(bool value) { Engine.SetActive(this, value); }
        public void SetActiveRecursively(bool state) { SetActive(state); foreach (Transform c in transform) c.gameObject.SetActiveRecursively(state); }
        public string tag { get { return m_Tag; } set { m_Tag = value; } }
        public int layer { get { return m_Layer; } set { m_Layer = value; } }
        public bool isStatic { get; set; }
        public bool CompareTag(string tag) { return m_Tag == tag; }

        public T GetComponent<T>() { foreach (var c in m_Components) if (c is T) return (T)(object)c; return default(T); }
        public Component GetComponent(Type type) { foreach (var c in m_Components) if (type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in m_Components) if (c.GetType().Name == type || c.GetType().FullName == type) return c; return null; }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); foreach (var c in m_Components) if (c is T) results.Add((T)(object)c); }
        public Component[] GetComponents(Type type) { var l = new List<Component>(); foreach (var c in m_Components) if (type.IsInstanceOfType(c)) l.Add(c); return l.ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(this, includeInactive, l, true); return l.Count > 0 ? l[0] : default(T); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive) { var l = GetComponentsInChildren(type, includeInactive); return l.Length > 0 ? l[0] : null; }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(this, includeInactive, l, false); return l.ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); Collect(this, includeInactive, results, false); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var l = new List<Component>(); Collect(this, includeInactive, l, false);
            return l.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }
        static bool Collect<T>(GameObject go, bool inactive, List<T> l, bool first)
        {
            if (!inactive && !go.ActiveForSearch) return false;
            foreach (var c in go.m_Components) if (c is T) { l.Add((T)(object)c); if (first) return true; }
            foreach (var ch in go.m_Transform.m_Children.ToArray()) if (Collect(ch.m_GameObject, inactive, l, first)) return true;
            return false;
        }
        public T GetComponentInParent<T>() { for (var t = m_Transform; t != null; t = t.m_Parent) if (t.m_GameObject.ActiveForSearch) { var c = t.m_GameObject.GetComponent<T>(); if (c != null) return c; } return default(T); }
        public Component GetComponentInParent(Type type) { for (var t = m_Transform; t != null; t = t.m_Parent) if (t.m_GameObject.ActiveForSearch) { var c = t.m_GameObject.GetComponent(type); if (c != null) return c; } return null; }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInParent(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            for (var t = m_Transform; t != null; t = t.m_Parent)
                if (includeInactive || t.m_GameObject.ActiveForSearch) foreach (var c in t.m_GameObject.m_Components) if (c is T) results.Add((T)(object)c);
        }
        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }
        public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType); }

        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, true, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, false, options); }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            Engine.SendMessage(this, methodName, parameter, parameter != null, SendMessageOptions.DontRequireReceiver);
            foreach (var c in m_Transform.m_Children.ToArray()) c.m_GameObject.BroadcastMessage(methodName, parameter, options);
        }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            for (var t = m_Transform; t != null; t = t.m_Parent) Engine.SendMessage(t.m_GameObject, methodName, value, value != null, SendMessageOptions.DontRequireReceiver);
        }

        public static GameObject Find(string name) { return Engine.FindByPath(name); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { foreach (var g in Engine.LiveObjects()) if (g.m_Tag == tag && g.activeInHierarchy) return g; return null; }
        public static GameObject[] FindGameObjectsWithTag(string tag) { var l = new List<GameObject>(); foreach (var g in Engine.LiveObjects()) if (g.m_Tag == tag && g.activeInHierarchy) l.Add(g); return l.ToArray(); }
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            g.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = type.ToString() };
            g.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Sphere) g.AddComponent<SphereCollider>();
            else if (type == PrimitiveType.Capsule || type == PrimitiveType.Cylinder) g.AddComponent<CapsuleCollider>();
            else if (type == PrimitiveType.Plane || type == PrimitiveType.Quad) g.AddComponent<MeshCollider>();
            else g.AddComponent<BoxCollider>();
            return g;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        public Component() { m_GameObject = Engine.s_Constructing; }
        // stand-in hooks for the engine's own components (play on awake, layout ...)
        internal virtual void OnEngineEnable() { }
        internal virtual void OnEngineDisable() { }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject == null ? null : m_GameObject.m_Transform; } }
        public override string name { get { return m_GameObject != null ? m_GameObject.name : m_Name; } set { if (m_GameObject != null) m_GameObject.name = value; else m_Name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public void GetComponents<T>(List<T> results) { m_GameObject.GetComponents(results); }
        public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
        public Component GetComponentInChildren(Type type, bool includeInactive) { return m_GameObject.GetComponentInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(List<T> results) { m_GameObject.GetComponentsInChildren(results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { m_GameObject.GetComponentsInChildren(includeInactive, results); }
        public Component[] GetComponentsInChildren(Type type) { return m_GameObject.GetComponentsInChildren(type); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return m_GameObject.GetComponentInParent(type); }
        public T[] GetComponentsInParent<T>() { return m_GameObject.GetComponentsInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) { m_GameObject.GetComponentsInParent(includeInactive, results); }

        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
        public void BroadcastMessage(string methodName) { m_GameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { m_GameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, parameter, options); }
        public void SendMessageUpwards(string methodName) { m_GameObject.SendMessageUpwards(methodName); }
        public void SendMessageUpwards(string methodName, object value) { m_GameObject.SendMessageUpwards(methodName, value); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessageUpwards(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { if (m_Enabled == value) return; m_Enabled = value; Engine.EnabledChanged(this); } }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }
}
