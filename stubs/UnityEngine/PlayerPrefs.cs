// Stand-in for UnityEngine.PlayerPrefs: kept in <data folder>/PlayerPrefs.txt (see Application.persistentDataPath),
// one key per line "type<TAB>key<TAB>value" (s: the code keeps strings only; tab, newline and backslash escaped); every change is written through.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, KeyValuePair<char, string>> values = new Dictionary<string, KeyValuePair<char, string>>();
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        // Reads the file at first use and whenever the data folder setting changes.
        static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                string path = FilePath;
                if (path == loadedFrom) return values;
                loadedFrom = path;
                values.Clear();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        string[] f = line.Split('\t');
                        if (f.Length == 3) values[Unescape(f[1])] = new KeyValuePair<char, string>(f[0][0], Unescape(f[2]));
                    }
                return values;
            }
        }

        static string Get(string key, char type) { return Values.TryGetValue(key, out var v) && v.Key == type ? v.Value : null; }
        static void Set(string key, char type, string value) { Values[key] = new KeyValuePair<char, string>(type, value); Save(); }

        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, 's', value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        /// <summary>
        /// Writes out the whole in-memory table. Every change already calls this, so an explicit
        /// call only rewrites the same data, whereas Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var p in Values) sb.Append(p.Value.Key).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value.Value)).Append('\n');
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
