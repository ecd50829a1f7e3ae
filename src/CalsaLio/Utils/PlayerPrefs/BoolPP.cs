/*
 * Bool preference stored as text through HPlayerPrefs.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>A bool pref stored as "1" or "0".</summary>
    public class BoolPP : CustomPP<bool>
    {
        public BoolPP(string key, bool defaultValue = false) : base(key, defaultValue)
        {
        }

        protected override void SetValue(bool value) => HPlayerPrefs.SetString(key, value ? "1" : "0");

        /// <summary>
        /// An absent key reads as "0", and any text other than "1" counts as false.
        /// </summary>
        protected override bool GetValue() => HPlayerPrefs.GetString(key, "0") == "1";
    }
}
