// Stand-in for UnityEngine.Behaviour and MonoBehaviour: enabled, the Unity messages found by reflection, Invoke, coroutines (and their yield instructions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledField = true;
        internal bool awoken, enableSent, started;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (!gameObject.inScene || !gameObject.activeInHierarchy) return;
                if (value) DoEnable(); else DoDisable();
            }
        }

        public bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }

        internal void DoAwake() { awoken = true; SendUnityMessage("Awake"); }
        internal void DoEnable() { if (enabledField && !enableSent && !destroyed) { enableSent = true; SendUnityMessage("OnEnable"); } }
        internal void DoDisable() { if (enableSent) { enableSent = false; SendUnityMessage("OnDisable"); } }

        internal override void Release()
        {
            if (destroyed) return;
            if (awoken) SendUnityMessage("OnDestroy");
            destroyed = true;
            FrameDriver.behaviours.RemoveAll(b => ReferenceEquals(b, this));
            FrameDriver.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
        }

        internal object SendUnityMessage(string message)
        {
            MethodInfo m = FindMethod(GetType(), message, false);
            return m == null ? null : Call(this, m, null);
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // A method by name, public or not, declared on the type or a base (most derived first); 0 parameters, or 0/1 when oneParameter.
        internal static MethodInfo FindMethod(Type type, string name, bool oneParameter)
        {
            string key = type.FullName + ":" + name + ":" + oneParameter;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && (m.GetParameters().Length == 0 || (oneParameter && m.GetParameters().Length == 1))) { found = m; break; }
            methods[key] = found;
            return found;
        }

        // Calls a message as Unity does: an exception is logged and the frame goes on.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // ---- Invoke ----
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        /// <summary>
        /// A repeatRate of zero or less gives a single call here; Unity also treats zero as a
        /// single call but throws for a negative rate.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            FrameDriver.invokes.Add(new FrameDriver.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke() { FrameDriver.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
        public void CancelInvoke(string methodName) { FrameDriver.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, true);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Begin((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null), methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy || destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine, methodName = methodName };
            FrameDriver.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName) { Stop(c => c.methodName == methodName); }
        public void StopAllCoroutines() { Stop(c => true); }

        void Stop(Predicate<Coroutine> which)
        {
            foreach (Coroutine c in FrameDriver.coroutines.ToArray())
                if (ReferenceEquals(c.owner, this) && which(c)) c.Finish();
        }

        internal override void Release()
        {
            StopAllCoroutines();
            base.Release();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // A running coroutine; it resumes on frame time: null = next frame, WaitForSeconds = scaled time, WaitForEndOfFrame = after LateUpdate,
    // IEnumerator or Coroutine = when that one has finished.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done, atEndOfFrame;
        internal int resumeFrame;
        internal float resumeTime;
        internal Coroutine waitingFor;

        internal bool Due(bool endOfFrame)
        {
            if (done || atEndOfFrame != endOfFrame) return false;
            if (waitingFor != null) return waitingFor.done;
            return Time.frameCount >= resumeFrame && Time.time >= resumeTime;
        }

        internal void Step()
        {
            waitingFor = null;
            atEndOfFrame = false;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || done) { Finish(); return; }
            object y = routine.Current;
            resumeFrame = Time.frameCount + 1;
            resumeTime = 0f;
            if (y is WaitForSeconds w) resumeTime = Time.time + w.seconds;
            else if (y is WaitForEndOfFrame) { atEndOfFrame = true; resumeFrame = Time.frameCount; }
            else if (y is Coroutine c) waitingFor = c;
            else if (y is IEnumerator e) waitingFor = owner.StartCoroutine(e);
        }

        internal void Finish()
        {
            done = true;
            FrameDriver.coroutines.Remove(this);
        }
    }
}
