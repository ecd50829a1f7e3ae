/*
 * Serialized remove-ads settings asset; it holds values and no logic.
 */
using CalsaLio.Config;

namespace CalsaLio.Purchases.Implementation
{
    public class RemoveAdsConfig : AbstractConfig
    {
        public float BlockingAnimationTimeout;
        public bool IsButtonEnabled;
    }
}
