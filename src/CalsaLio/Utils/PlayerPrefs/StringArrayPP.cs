/*
 * Keeps a string array in one pref by joining it with the separator character and splitting the
 * stored text back on read. AddUnique reads the whole array, appends the item only when it is
 * absent, and writes the whole array again.
 */
using System.Linq;

namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>A string array pref stored as one text joined by the separator. Null when unset.</summary>
    public class StringArrayPP : CustomPP<string[]>
    {
        private readonly char separator;

        public StringArrayPP(string key, char separator) : base(key)
        {
            this.separator = separator;
        }

        public void AddUnique(string item)
        {
            var items = Value ?? new string[0];
            if (!items.Contains(item))
                Value = items.Append(item).ToArray();
        }

        protected override void SetValue(string[] value)
        {
            HPlayerPrefs.SetString(key, string.Join(separator.ToString(), value));
        }

        protected override string[] GetValue()
        {
            var text = HPlayerPrefs.GetString(key, string.Empty);
            // An empty stored text gives an empty array here, not the one-item array holding an
            // empty string that Split would return.
            return text.Length == 0 ? new string[0] : text.Split(separator);
        }
    }
}
