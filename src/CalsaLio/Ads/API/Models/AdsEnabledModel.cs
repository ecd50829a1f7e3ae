using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Ads.API.Models
{
    public class AdsEnabledModel : IAdsEnabledModel
    {
        private readonly BoolPP areAdsEnabled = new BoolPP("CalsaLio.Ads.areAdsEnabled", defaultValue: true);

        public bool AreAdsEnabled
        {
            get { return areAdsEnabled.Value; }
            set { areAdsEnabled.Value = value; }
        }
    }
}
