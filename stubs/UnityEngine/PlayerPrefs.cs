// Stand-in for the Unity engine: PlayerPrefs, the saved game. Kept in a plain text file (one
// "type<TAB>key<TAB>value" line a key) that is written at each change, so the next start goes on
// with the saved game. The host names the file.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                values[key] = parts[0] == "i" ? (object)int.Parse(value) : value;
            }
        }

        /// <summary>
        /// Unity writes prefs to disk at PlayerPrefs.Save or at quit. Here every SetInt, SetString
        /// and successful DeleteKey rewrites the whole file, and before Open names a file nothing
        /// is written at all.
        /// </summary>
        static void Save()
        {
            if (file == null) return;
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in values)
            {
                text.Append(pair.Value is int ? "i" : "s").Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value.ToString())).Append('\n');
            }
            File.WriteAllText(file, text.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        static string Unescape(string s)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char next = s[++i];
                    text.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next);
                }
                else
                {
                    text.Append(s[i]);
                }
            }
            return text.ToString();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value ?? "";
            Save();
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (values.Remove(key)) Save();
        }
    }
}
