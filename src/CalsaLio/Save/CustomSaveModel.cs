using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.Save
{
    /// <summary>Saves one object per type, as JSON in the player prefs under the type's name.</summary>
    public class CustomSaveModel : ICustomSaveModel
    {
        private const string KEY_PREFIX = "CalsaLio.Save.";

        public T GetCustom<T>() where T : new()
        {
            var json = HPlayerPrefs.GetString(KEY_PREFIX + typeof(T).Name, string.Empty);
            return string.IsNullOrEmpty(json) ? new T() : JsonUtility.FromJson<T>(json);
        }

        public void SetCustom<T>(T obj)
        {
            HPlayerPrefs.SetString(KEY_PREFIX + typeof(T).Name, JsonUtility.ToJson(obj));
        }
    }
}
