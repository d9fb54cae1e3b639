// Not a Unity API: the stand-in's frame loop, which the host and the tests call in place of the engine's player loop.
// Each frame: time advances (FrameTime x Time.timeScale), Start for new behaviours, FixedUpdate (once), Update,
// due Invokes and coroutines, LateUpdate, end-of-frame coroutines, then the Destroy calls that are due.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class FrameDriver
    {
        public const float DefaultFrameTime = 1f / 30f;
        public static float FrameTime = DefaultFrameTime;

        internal class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static void RunSeconds(float s)
        {
            RunFrames((int)Math.Ceiling(s / FrameTime - 0.0001f));
        }

        static void Frame()
        {
            Time.Advance(FrameTime);
            Behaviour[] list = behaviours.ToArray();
            foreach (Behaviour b in list)
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    if (b.SendUnityMessage("Start") is System.Collections.IEnumerator routine) ((MonoBehaviour)b).StartCoroutine(routine);
                }
            // Unity runs FixedUpdate zero or more times a frame on its fixed timestep; here it
            // runs exactly once a frame, whatever FrameTime and Time.timeScale are.
            Phase(list, "FixedUpdate");
            Phase(list, "Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || i.due > Time.time) continue;
                if (i.repeat > 0f) i.due += i.repeat; else invokes.Remove(i);
                System.Reflection.MethodInfo m = Behaviour.FindMethod(i.owner.GetType(), i.method, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Behaviour.Call(i.owner, m, null);
            }
            RunCoroutines(false);
            Phase(list, "LateUpdate");
            RunCoroutines(true);
            var due = pendingDestroys.FindAll(d => d.Value <= Time.time);
            pendingDestroys.RemoveAll(d => d.Value <= Time.time);
            foreach (var d in due) if (d.Key) d.Key.DestroyNow();
        }

        static bool Live(Behaviour b) { return !b.destroyed && b.isActiveAndEnabled; }

        static void Phase(Behaviour[] list, string message)
        {
            foreach (Behaviour b in list)
                if (b.started && Live(b)) b.SendUnityMessage(message);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.Finish(); continue; }
                if (c.Due(endOfFrame)) c.Step();
            }
        }

        // Destroys every scene object (with OnDisable/OnDestroy), resets Time, FrameTime and Input, forgets loaded resources.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.scene.ToArray())
                if (!go.destroyed && go.transform.parent == null) go.DestroyNow();
            GameObject.scene.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            FrameTime = DefaultFrameTime;
            Time.Reset();
            Input.Reset();
            Resources.Clear();
        }
    }
}
