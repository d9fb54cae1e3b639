// Stand-in for UnityEngine.GameObject: active state, components, messages by reflection, Find; tracks the objects of the scene (prefab templates are not in it).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static int templateDepth;   // > 0 while building a template (a loaded view, or a copy before it enters the scene)

        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool inScene;
        Transform transformField;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transformField = new Transform();
            transformField.gameObject = this;
            components.Add(transformField);
            if (templateDepth == 0) { inScene = true; scene.Add(this); }
        }

        public Transform transform { get { return transformField; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here; Unity allows only layers 0 to 31 and reports an error for others.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string can be set and compared here; Unity throws when setting a tag that is not
        /// defined in the tag manager, and CompareTag reports an error for one.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string tag) { return this.tag == tag; }

        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy { get { return activeSelfField && (transformField.parent == null || transformField.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            ActiveChanged(was);
        }

        // Sends OnEnable/OnDisable (and first Awake) down the tree when activeInHierarchy changed.
        internal void ActiveChanged(bool was)
        {
            if (!inScene || was == activeInHierarchy) return;
            if (was) Deactivate(); else Activate();
        }

        void Activate()
        {
            if (!activeInHierarchy || destroyed) return;
            foreach (Component c in components.ToArray())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (!b.awoken) b.DoAwake();
                if (!activeInHierarchy) return;   // Awake may deactivate its object
                b.DoEnable();
            }
            foreach (Transform child in transformField.children.ToArray()) child.gameObject.Activate();
        }

        void Deactivate()
        {
            foreach (Component c in components.ToArray())
                if (c is Behaviour b) { b.DoDisable(); if (b is MonoBehaviour m) m.StopAllCoroutines(); }
            foreach (Transform child in transformField.children.ToArray())
                if (child.gameObject.activeSelfField) child.gameObject.Deactivate();
        }

        // A template copy enters the scene: registers its objects and sends Awake/OnEnable to the active ones.
        internal void EnterScene()
        {
            Register();
            if (activeInHierarchy) Activate();
        }

        void Register()
        {
            inScene = true;
            scene.Add(this);
            foreach (Component c in components) if (c is Behaviour b) FrameDriver.behaviours.Add(b);
            foreach (Transform child in transformField.children) child.gameObject.Register();
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (inScene && activeInHierarchy) Deactivate();
            DestroyTree();
            transformField.DetachFromParent();
        }

        void DestroyTree()
        {
            foreach (Transform child in transformField.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components.ToArray()) c.Release();
            destroyed = true;
            scene.RemoveAll(g => ReferenceEquals(g, this));
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            if (c is Transform t) { transformField.ReplaceWith(t); transformField = t; components[0] = t; return t; }
            components.Add(c);
            if (inScene && c is Behaviour b)
            {
                FrameDriver.behaviours.Add(b);
                if (activeInHierarchy) b.DoAwake();
                if (activeInHierarchy) b.DoEnable();
            }
            return c;
        }

        internal void RemoveComponent(Component c) { components.RemoveAll(x => ReferenceEquals(x, c)); }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() { var l = new List<T>(); foreach (Component c in components) if (c is T t) l.Add(t); return l.ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { T[] all = GetComponentsInChildren<T>(includeInactive); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); foreach (Component c in InChildren(includeInactive)) if (c is T t) l.Add(t); return l.ToArray(); }

        IEnumerable<Component> InChildren(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (Component c in components.ToArray()) yield return c;
            foreach (Transform child in transformField.children.ToArray())
                foreach (Component c in child.gameObject.InChildren(includeInactive)) yield return c;
        }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Calls the named method (public or not, 0 or 1 parameter) on every MonoBehaviour of this active object.
        bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Behaviour.FindMethod(c.GetType(), methodName, true);
                if (m == null) continue;
                any = true;
                Behaviour.Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            return any;
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in scene.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Transform t = go.transformField;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!rooted || t == null)) return go;
            }
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
