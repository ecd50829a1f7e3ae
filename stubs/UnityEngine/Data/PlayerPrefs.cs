// Stand-in for Unity's UnityEngine.PlayerPrefs: kept in one JSON file <persistentDataPath>/playerprefs.json,
// written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, JValue> prefs;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        private static Dictionary<string, JValue> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    var path = FilePath;
                    prefs = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, JValue>>(File.ReadAllText(path)) : null;
                    prefs = prefs ?? new Dictionary<string, JValue>();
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
            return Prefs.TryGetValue(key, out var v) && v.Type == JTokenType.String ? (string)v : defaultValue;
        }

        public static string GetString(string key) => GetString(key, "");

        public static int GetInt(string key, int defaultValue)
        {
            return Prefs.TryGetValue(key, out var v) && v.Type == JTokenType.Integer ? (int)v : defaultValue;
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static float GetFloat(string key, float defaultValue)
        {
            return Prefs.TryGetValue(key, out var v) && v.Type == JTokenType.Float ? (float)v : defaultValue;
        }

        public static float GetFloat(string key) => GetFloat(key, 0f);

        public static void SetString(string key, string value) => Set(key, new JValue(value));

        public static void SetInt(string key, int value) => Set(key, new JValue(value));

        public static void SetFloat(string key, float value) => Set(key, new JValue(value));

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (Prefs.Remove(key))
                Save();
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, JValue>();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented));
        }

        private static void Set(string key, JValue value)
        {
            Prefs[key] = value;
            Save();
        }
    }
}
