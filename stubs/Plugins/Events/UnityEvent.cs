// Stand-in for UnityEngine.Events' UnityAction, UnityEventBase and UnityEvent: listeners set in a view (persistent calls).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>
    /// A call kept with the event, as the Inspector would set it: a public method without
    /// parameters on a target object. A view sets them with <c>[Path:Component.Method]</c>.
    /// </summary>
    [Serializable]
    internal class PersistentCall
    {
        [SerializeField] internal Object m_Target;
        [SerializeField] internal string m_MethodName;

        internal void Invoke()
        {
            if (m_Target == null) return;
            MethodInfo method = m_Target.GetType().GetMethod(m_MethodName, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
            if (method == null)
            {
                Debug.LogError("UnityEvent: no public method " + m_MethodName + "() on " + m_Target.GetType().Name);
                return;
            }
            ((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), m_Target, method))();
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        /// <summary>Adds a call kept with the event (what a view's value list sets).</summary>
        internal void AddPersistentListener(Object target, string methodName)
        {
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName });
        }
    }

    /// <summary>Invoke calls the persistent calls in order.</summary>
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void Invoke()
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray()) call.Invoke();
        }
    }
}
