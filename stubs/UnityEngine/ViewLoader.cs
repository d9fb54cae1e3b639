// Not a Unity API: reads a view (*.view, the stand-in's plain-text prefab) into a template GameObject tree that is not in the scene.
// One object per line, 2-space indentation = child; "+ Type" adds a component to the object above; "field = value" lines under
// a component set its fields/properties ("outer.inner = value": a field of the [Serializable] object it holds); "- inactive"
// makes the object above start inactive; "#" starts a comment line.
// Values: numbers, true/false, "text", enum names, (x, y[, z[, w]]) for Vector2/3/4, Color, Rect..., null, [a, b] for arrays and
// List<T>, @path[:Type] = object/component by path from the view root ("@" = root), view:Path = another view (prefab),
// kind:name (e.g. sprite:blank) = a placeholder asset of the field's type; other field types through RegisterValueParser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class ViewLoader
    {
        static readonly Dictionary<Type, Func<string, GameObject, object>> parsers = new Dictionary<Type, Func<string, GameObject, object>>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // Lets another stand-in parse values of its own field type (value text, view root) -> value.
        public static void RegisterValueParser(Type type, Func<string, GameObject, object> parser) { parsers[type] = parser; }

        struct Entry { public int indent; public GameObject go; public Component comp; }
        struct FieldLine { public Component comp; public string name, value, where; }

        // Builds the tree, hands the root to 'loaded' (so views linking back to this one find it), then sets the field values.
        internal static GameObject Load(string file, Action<GameObject> loaded)
        {
            string[] lines = File.ReadAllLines(file);
            var fields = new List<FieldLine>();
            var stack = new List<Entry>();
            GameObject root = null;
            GameObject.templateDepth++;
            try
            {
                for (int n = 0; n < lines.Length; n++)
                {
                    string text = lines[n].Trim();
                    if (text.Length == 0 || text.StartsWith("#")) continue;
                    string where = file + ":" + (n + 1);
                    int indent = lines[n].Length - lines[n].TrimStart(' ').Length;
                    while (stack.Count > 0 && stack[stack.Count - 1].indent >= indent) stack.RemoveAt(stack.Count - 1);
                    Entry top = stack.Count > 0 ? stack[stack.Count - 1] : default(Entry);
                    if (top.comp != null)
                    {
                        int eq = text.IndexOf('=');
                        if (eq < 0) throw Error(where, "expected 'field = value'");
                        fields.Add(new FieldLine { comp = top.comp, name = text.Substring(0, eq).Trim(), value = text.Substring(eq + 1).Trim(), where = where });
                    }
                    else if (text.StartsWith("+ ") && top.go != null)
                    {
                        Type type = FindType(text.Substring(2).Trim());
                        if (type == null || !typeof(Component).IsAssignableFrom(type)) throw Error(where, "no component type " + text.Substring(2).Trim());
                        Component c = type.IsInstanceOfType(top.go.transform) ? top.go.transform : top.go.AddComponent(type);
                        stack.Add(new Entry { indent = indent, comp = c });
                    }
                    else if (text == "- inactive" && top.go != null) top.go.activeSelfField = false;
                    else
                    {
                        var go = new GameObject(text);
                        if (top.go != null) go.transform.SetParent(top.go.transform, false);
                        else if (root == null) root = go;
                        else throw Error(where, "a view has one root object");
                        stack.Add(new Entry { indent = indent, go = go });
                    }
                }
            }
            finally { GameObject.templateDepth--; }
            if (root == null) throw Error(file, "empty view");
            loaded(root);
            foreach (FieldLine f in fields) Set(f, root);
            return root;
        }

        static Exception Error(string where, string message) { return new InvalidDataException(where + ": " + message); }

        static void Set(FieldLine f, GameObject root)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            object target = f.comp;
            string name = f.name;
            // "outer.inner = value": a field of the [Serializable] object held in field outer (made when unset), as a prefab holds it.
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                FieldInfo outer = null;
                for (Type t = target.GetType(); t != null && outer == null; t = t.BaseType) outer = t.GetField(name.Substring(0, dot), all);
                if (outer == null) throw Error(f.where, f.comp.GetType().Name + " has no field " + name.Substring(0, dot));
                object inner = outer.GetValue(target) ?? Activator.CreateInstance(outer.FieldType, true);
                outer.SetValue(target, inner);
                target = inner;
                name = name.Substring(dot + 1);
            }
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, all);
                if (field != null) { field.SetValue(target, Parse(f.value, field.FieldType, root, f.where)); return; }
                PropertyInfo p = t.GetProperty(name, all);
                if (p != null && p.CanWrite) { p.SetValue(target, Parse(f.value, p.PropertyType, root, f.where)); return; }
            }
            throw Error(f.where, f.comp.GetType().Name + " has no field " + f.name);
        }

        static object Parse(string v, Type type, GameObject root, string where)
        {
            if (!type.IsPrimitive && type != typeof(string)) RuntimeHelpers.RunClassConstructor(type.TypeHandle);   // a stand-in may register its parser there
            if (parsers.TryGetValue(type, out var parser)) return parser(v, root);
            if (v == "null") return null;
            if (type == typeof(string)) return v.StartsWith("\"") ? Unquote(v) : v;
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                if (!v.StartsWith("[") || !v.EndsWith("]")) throw Error(where, "expected [a, b, ...]");
                List<string> items = Split(v.Substring(1, v.Length - 2));
                IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                    if (type.IsArray) list[i] = Parse(items[i], element, root, where); else list.Add(Parse(items[i], element, root, where));
                return list;
            }
            if (v.StartsWith("@")) return Link(v.Substring(1), type, root, where);
            if (v.StartsWith("view:")) return As(Resources.Load<GameObject>(v.Substring(5)) ?? throw Error(where, "no view " + v), type, where);
            Match asset = Regex.Match(v, @"^[A-Za-z]+:(.+)$");
            if (asset.Success && typeof(Object).IsAssignableFrom(type)) return Resources.Load(asset.Groups[1].Value, type);
            if (type.IsEnum) return Enum.Parse(type, v.Replace('|', ','));
            if (type == typeof(bool)) return bool.Parse(v);
            if (type.IsPrimitive) return Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
            if (v.StartsWith("(") && v.EndsWith(")"))
            {
                string[] parts = v.Substring(1, v.Length - 2).Split(',');
                foreach (ConstructorInfo c in type.GetConstructors())
                {
                    ParameterInfo[] ps = c.GetParameters();
                    if (ps.Length != parts.Length || !Array.TrueForAll(ps, p => p.ParameterType.IsPrimitive)) continue;
                    var args = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++) args[i] = Convert.ChangeType(parts[i].Trim(), ps[i].ParameterType, CultureInfo.InvariantCulture);
                    return c.Invoke(args);
                }
            }
            throw Error(where, "can't read '" + v + "' as " + type.Name);
        }

        static object Link(string path, Type type, GameObject root, string where)
        {
            int colon = path.LastIndexOf(':');
            string typeName = colon < 0 ? null : path.Substring(colon + 1);
            if (colon >= 0) path = path.Substring(0, colon);
            Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (t == null) throw Error(where, "no object @" + path);
            if (typeName == null) return As(t.gameObject, type, where);
            Type ct = FindType(typeName) ?? throw Error(where, "no type " + typeName);
            return t.GetComponent(ct) ?? throw Error(where, "no " + typeName + " on @" + path);
        }

        static object As(GameObject go, Type type, string where)
        {
            if (type.IsAssignableFrom(typeof(GameObject))) return go;
            return go.GetComponent(type) ?? throw Error(where, "no " + type.Name + " on " + go.name);
        }

        // Splits a list at its top-level commas (not inside quotes, brackets or parentheses).
        static List<string> Split(string s)
        {
            var items = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && quoted) i++;
                else if (c == '"') quoted = !quoted;
                else if (!quoted && (c == '(' || c == '[')) depth++;
                else if (!quoted && (c == ')' || c == ']')) depth--;
                else if (!quoted && depth == 0 && c == ',') { items.Add(s.Substring(start, i - start).Trim()); start = i + 1; }
            }
            if (s.Trim().Length > 0) items.Add(s.Substring(start).Trim());
            return items;
        }

        static string Unquote(string v)
        {
            var sb = new StringBuilder();
            for (int i = 1; i < v.Length - 1; i++)
            {
                if (v[i] == '\\' && i + 1 < v.Length - 1) { i++; sb.Append(v[i] == 'n' ? '\n' : v[i] == 't' ? '\t' : v[i]); }
                else sb.Append(v[i]);
            }
            return sb.ToString();
        }

        // A type by full or simple name from the loaded assemblies and those they reference (components first).
        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (AssemblyName r in a.GetReferencedAssemblies())
                    try { Assembly.Load(r); } catch (Exception) { }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                foreach (Type t in all)
                    if (t != null && (t.FullName == name || t.Name == name) && (found == null || (!typeof(Component).IsAssignableFrom(found) && typeof(Component).IsAssignableFrom(t))))
                        found = t;
            }
            if (found != null) types[name] = found;
            return found;
        }
    }
}
