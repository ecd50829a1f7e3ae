/*
 * Int preference stored as invariant-culture text, so reads and writes agree whatever the device
 * locale.
 */
using System.Globalization;

namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>An int pref stored as its text.</summary>
    public class IntPP : CustomPP<int>
    {
        public IntPP(string key, int defaultValue = 0) : base(key, defaultValue)
        {
        }

        protected override void SetValue(int value) => HPlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));

        protected override int GetValue()
        {
            // An absent key (read as null) or unparsable text yields defaultValue; for example,
            // "12a" gives the default.
            return int.TryParse(HPlayerPrefs.GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value)
                ? value
                : defaultValue;
        }
    }
}
