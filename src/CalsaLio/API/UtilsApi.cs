using AdNetwork;
using CalsaLio.Statistics.API;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class UtilsApi
    {
        public bool IsCustomRewardAdReady() => RewardedAds.IsReady();

        /// <summary>onComplete gets whether the ad was watched to the end.</summary>
        public void ShowCustomRewardAd(UnityAction<bool> onComplete)
        {
            RewardedAds.Show(result => onComplete?.Invoke(result));
        }

        public int GetGamesPlayedCount() => HApi.Get<ILifetimeStatistics>().GamesPlayed;
    }
}
