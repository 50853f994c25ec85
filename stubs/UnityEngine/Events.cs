// Stand-in for Unity's UnityEvent family (UnityEngine.Events): persistent calls (from description files) run first, then the listeners added by code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    /// <summary>
    /// Unlike Unity's enum, which also has EditorAndRuntime = 1, this stub defines only Off and
    /// RuntimeOnly.
    /// </summary>
    public enum UnityEventCallState { Off = 0, RuntimeOnly = 2 }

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
        public override string ToString() { return base.ToString() + " " + GetType().FullName; }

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
        public void Invoke() { InvokeAll(new object[0]); }
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent() { }
        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }); }
    }
}
