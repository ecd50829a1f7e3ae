// Stand-in for the rewarded-video ad network SDK: an ad is always ready and completes at once with the reward.
using System;
using UnityEngine;

namespace AdNetwork
{
    public static class RewardedAds
    {
        public static bool IsReady()
        {
            return true;
        }

        public static void Show(Action<bool> onComplete)
        {
            Debug.Log("[AdNetwork] Rewarded ad shown");
            onComplete?.Invoke(true);
        }
    }
}
