// Stand-in for UnityEngine.Resources and TextAsset: loads from the repo's Resources/ folder (env UNITY_RESOURCES_DIR overrides):
// path.view -> a prefab GameObject (a template, see ViewLoader), path.xml/.txt/.json -> TextAsset; other asset types
// (Sprite, AudioClip, Material ...) come back as a blank placeholder of that type named after the path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".xml", ".txt", ".json" };

        internal static string Folder { get { return Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(Application.RepoRoot, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            if (typeof(Component).IsAssignableFrom(type)) return (Load(path, typeof(GameObject)) as GameObject)?.GetComponent(type);
            string file = Path.Combine(Folder, path);
            if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".view"))
                return Cached("view|" + path, key => ViewLoader.Load(file + ".view", root => loaded[key] = root));
            string ext = Array.Find(textExtensions, e => File.Exists(file + e));
            if (type.IsAssignableFrom(typeof(TextAsset)) && ext != null)
                return Cached("text|" + path, key => new TextAsset(File.ReadAllText(file + ext)) { name = Path.GetFileName(path) });
            if (type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset)) return null;
            // Makes a blank object even when no file exists at the path; Unity returns null for a
            // missing asset.
            return Cached(type.FullName + "|" + path, key =>
            {
                var placeholder = (Object)Activator.CreateInstance(type, true);
                placeholder.name = Path.GetFileName(path);
                return placeholder;
            });
        }

        static Object Cached(string key, Func<string, Object> make)
        {
            if (!(loaded.TryGetValue(key, out Object o) && o)) loaded[key] = o = make(key);
            return o;
        }

        internal static void Clear() { loaded.Clear(); }
    }

    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text; }

        public string text { get { return content; } }
        public override string ToString() { return content; }
    }
}
