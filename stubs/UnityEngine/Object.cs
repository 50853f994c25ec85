// Stand-in for Unity's Object, GameObject, Component and Behaviour (the object model; the life cycle is in Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] internal bool m_IsAsset;
        [NonSerialized] internal string m_Name = "";
        [NonSerialized] internal int m_Id = System.Threading.Interlocked.Increment(ref s_NextId);
        static int s_NextId;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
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
        public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0f); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, null, true, position, rotation); }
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
        // For prefab templates (outside the scene) "active" means active within their own tree, as for Unity's prefab assets.
        internal bool ActiveForSearch { get { return m_IsAsset ? !m_Destroyed && m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.ActiveForSearch) : activeInHierarchy; } }
        public void SetActive(bool value) { Engine.SetActive(this, value); }
        /// <summary>
        /// Any int is stored as the layer in this stub, while Unity accepts only layers 0 to 31 and
        /// reports an error for other values.
        /// </summary>
        public int layer { get { return m_Layer; } set { m_Layer = value; } }
        /// <summary>
        /// A tag is only compared as a plain string here, so an undefined tag just gives false,
        /// whereas Unity reports an error for a tag that is not defined in its tag list.
        /// </summary>
        public bool CompareTag(string tag) { return m_Tag == tag; }

        public T GetComponent<T>() { foreach (var c in m_Components) if (c is T) return (T)(object)c; return default(T); }
        public Component GetComponent(Type type) { foreach (var c in m_Components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(this, includeInactive, l, true); return l.Count > 0 ? l[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(this, includeInactive, l, false); return l.ToArray(); }
        static bool Collect<T>(GameObject go, bool inactive, List<T> l, bool first)
        {
            if (!inactive && !go.ActiveForSearch) return false;
            foreach (var c in go.m_Components) if (c is T) { l.Add((T)(object)c); if (first) return true; }
            foreach (var ch in go.m_Transform.m_Children.ToArray()) if (Collect(ch.m_GameObject, inactive, l, first)) return true;
            return false;
        }
        public T GetComponentInParent<T>() { for (var t = m_Transform; t != null; t = t.m_Parent) if (t.m_GameObject.ActiveForSearch) { var c = t.m_GameObject.GetComponent<T>(); if (c != null) return c; } return default(T); }
        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

        public static GameObject Find(string name) { return Engine.FindByPath(name); }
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
        public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { if (m_Enabled == value) return; m_Enabled = value; Engine.EnabledChanged(this); } }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }
}
