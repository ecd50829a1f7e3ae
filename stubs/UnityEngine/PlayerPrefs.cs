// Stand-in for Unity's UnityEngine.PlayerPrefs: kept in one JSON file <persistentDataPath>/playerprefs.json,
// written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> prefs;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        private static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    var path = FilePath;
                    prefs = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : null;
                    prefs = prefs ?? new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        /// <summary>Stand-in only: forgets the in-memory copy, so the next access reads the file again.</summary>
        internal static void DropCache()
        {
            prefs = null;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static string GetString(string key) => GetString(key, "");

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            // Writes the file on every change (and in DeleteKey), unlike Unity, which keeps
            // changes in memory until Save is called or the application quits.
            Save();
        }

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (Prefs.Remove(key))
                Save();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented));
        }
    }
}
