// Stand-in for UnityEngine.Component: the link to its GameObject, with GetComponent* forwarded to it.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

        // Destroy of a component (Destroy(component)): OnDisable/OnDestroy, then it leaves its object.
        internal override void DestroyNow()
        {
            if (destroyed || this is Transform) return;
            if (this is Behaviour b) b.DoDisable();
            Release();
            owner.RemoveComponent(this);
        }

        // The component ends (with its object or alone): OnDestroy if it was awoken, coroutines and invokes stop.
        internal virtual void Release() { destroyed = true; }
    }
}
