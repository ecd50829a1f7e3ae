/*
 * Thin static wrappers that forward straight to UnityEngine.PlayerPrefs, so the preference classes
 * share one access point.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>The framework's access to UnityEngine.PlayerPrefs.</summary>
    public static class HPlayerPrefs
    {
        /// <summary>
        /// The name is fully qualified because inside this namespace the bare PlayerPrefs would
        /// refer to the namespace itself.
        /// </summary>
        public static bool HasKey(string key) => UnityEngine.PlayerPrefs.HasKey(key);

        /// <summary>
        /// Returns defaultValue when the key is absent.
        /// </summary>
        public static string GetString(string key, string defaultValue) => UnityEngine.PlayerPrefs.GetString(key, defaultValue);

        public static void SetString(string key, string value) => UnityEngine.PlayerPrefs.SetString(key, value);

        public static void DeleteKey(string key) => UnityEngine.PlayerPrefs.DeleteKey(key);
    }
}
