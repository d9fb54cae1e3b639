// Stand-in for UnityEngine.Object: names, instance ids, Instantiate (deep copy of an object tree), Destroy, and the "destroyed object == null" rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        string objName;
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return id; }
        public override bool Equals(object other) { return other == null ? IsNull(this) : other is Object o && this == o; }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, position, rotation); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

        static Object Clone(Object original, Transform parent, Vector3? position = null, Quaternion? rotation = null)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // Makes a shallow copy of every field, serialized or not; Unity's Instantiate of
                // an object that is neither a GameObject nor a component copies only its
                // serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.RenewId();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject go = CopyTree(srcGo, map);
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, c.GetType(), map);
            go.name = srcGo.name + "(Clone)";
            if (parent != null) go.transform.SetParent(parent, false);
            else
            {
                go.transform.position = position ?? srcGo.transform.position;
                go.transform.rotation = rotation ?? srcGo.transform.rotation;
            }
            go.EnterScene();
            return map[original];
        }

        void RenewId() { id = ++nextId; destroyed = false; }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject.templateDepth++;
            try
            {
                var go = new GameObject(src.name);
                go.activeSelfField = src.activeSelf;
                go.layer = src.layer;
                go.tag = src.tag;
                map[src] = go;
                foreach (Component c in src.components)
                {
                    Component copy = c is Transform && c.GetType() == typeof(Transform) ? go.transform : go.AddComponent(c.GetType());
                    if (c is Behaviour b) ((Behaviour)copy).enabledField = b.enabledField;
                    map[c] = copy;
                }
                Transform t = go.transform, st = src.transform;
                t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
                foreach (Transform child in st.children.ToArray())
                    CopyTree(child.gameObject, map).transform.SetParent(t, false);
                return go;
            }
            finally { GameObject.templateDepth--; }
        }

        // Copies what Unity serializes: public fields and [SerializeField] ones (not [NonSerialized]), plus auto-property backing fields of the stand-ins.
        internal static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Auto-property backing fields pass here on every type walked, game scripts
                    // included; Unity serializes those only when marked with [field:
                    // SerializeField].
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.Name.StartsWith("<")) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly;
                    if (serialized && IsSerializable(f.FieldType)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Arrays and lists whose elements are arrays or lists pass this check too; Unity does
            // not serialize such nested collections.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace != "System" && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            // Null stays null in the copy; Unity's serializer has no null for fields of plain
            // serializable classes and fills them with new instances.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && t.Namespace == "UnityEngine")) return v;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in list) copy.Add(CopyValue(e, map));
                return copy;
            }
            bool hasDefaultCtor = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            object inst = hasDefaultCtor ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, inst, t, map);
            return inst;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            FrameDriver.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal virtual void DestroyNow() { destroyed = true; }

        /// <summary>
        /// Does nothing in this stub; Unity moves the object's root into a scene that is kept when
        /// other scenes load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { foreach (Object o in FindAll(type)) return o; return null; }
        public static T[] FindObjectsOfType<T>() where T : Object { var l = new List<T>(); foreach (Object o in FindAll(typeof(T))) l.Add((T)o); return l.ToArray(); }

        static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in GameObject.scene.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToArray())
                    if (type.IsInstanceOfType(c)) yield return c;
            }
        }
    }
}
