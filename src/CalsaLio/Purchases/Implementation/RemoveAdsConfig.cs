using CalsaLio.Config;

namespace CalsaLio.Purchases.Implementation
{
    /// <summary>
    /// In this namespace (beside ProductInfo) because both purchase button mediators read it without a using.
    /// </summary>
    public class RemoveAdsConfig : AbstractConfig
    {
        public float BlockingAnimationTimeout;
        public bool IsButtonEnabled;
    }
}
