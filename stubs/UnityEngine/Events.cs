// Stand-in for Unity's UnityEvent family (UnityEngine.Events): persistent calls (from description files) run first, then the listeners added by code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);
    public enum UnityEventCallState { Off = 0, EditorAndRuntime = 1, RuntimeOnly = 2 }
    public enum PersistentListenerMode { EventDefined, Void, Object, Int, Float, String, Bool }

    [Serializable]
    public class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
        public bool m_HasArgument;
        public object m_Argument;
        public UnityEventCallState m_CallState = UnityEventCallState.RuntimeOnly;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] internal List<Delegate> m_Listeners = new List<Delegate>();

        internal void AddPersistentCall(Object target, string method, bool hasArg, object arg)
        {
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = method, m_HasArgument = hasArg, m_Argument = arg });
        }
        public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
        public Object GetPersistentTarget(int index) { return m_PersistentCalls[index].m_Target; }
        public string GetPersistentMethodName(int index) { return m_PersistentCalls[index].m_MethodName; }
        public void SetPersistentListenerState(int index, UnityEventCallState state) { m_PersistentCalls[index].m_CallState = state; }
        public void RemoveAllListeners() { m_Listeners.Clear(); }
        public override string ToString() { return base.ToString() + " " + GetType().FullName; }
        public static MethodInfo GetValidMethodInfo(object obj, string functionName, Type[] argumentTypes) { return obj.GetType().GetMethod(functionName, argumentTypes); }

        protected void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }
        protected void RemoveDelegate(Delegate d) { int i = m_Listeners.IndexOf(d); if (i >= 0) m_Listeners.RemoveAt(i); }

        protected void InvokeAll(object[] args)
        {
            foreach (var pc in m_PersistentCalls.ToArray())
            {
                if (pc.m_CallState == UnityEventCallState.Off || !Object.Alive(pc.m_Target)) continue;
                var m = Engine.FindCallable(pc.m_Target.GetType(), pc.m_MethodName, pc.m_HasArgument);
                if (m == null) continue;
                int n = m.GetParameters().Length;
                object[] a = n == 0 ? null : pc.m_HasArgument ? new[] { pc.m_Argument } : args.Length >= 1 ? new[] { args[0] } : new object[] { null };
                try { m.Invoke(pc.m_Target, a); }
                catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            }
            foreach (var d in m_Listeners.ToArray())
            {
                try { d.DynamicInvoke(args); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) { AddDelegate(call); }
        public void RemoveListener(UnityAction call) { RemoveDelegate(call); }
        public void Invoke() { InvokeAll(new object[0]); }
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }); }
    }
    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0, T1 arg1) { InvokeAll(new object[] { arg0, arg1 }); }
    }
    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1, T2> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { InvokeAll(new object[] { arg0, arg1, arg2 }); }
    }
    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1, T2, T3> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { InvokeAll(new object[] { arg0, arg1, arg2, arg3 }); }
    }
}
