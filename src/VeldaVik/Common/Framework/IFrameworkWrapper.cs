/*
 * Game-facing wrapper contract. It starts and ends games and reports the score. It changes soft
 * currency in int amounts, although the balance reads as a float. It offers rewarded video with a
 * bool completion callback and loads and saves GameSaveData.
 */
using VeldaVik.Game.Core;
using UnityEngine.Events;

namespace VeldaVik.Common.Framework
{
    public interface IFrameworkWrapper
    {
        float SoftCurrency { get; }
        bool IsRewardedVideoAvailable { get; }
        int GamesCount { get; }

        void StartGame();
        void EndGame();

        void SetScore(int score);

        void IncreaseSoftCurrency(int amount);
        void DecreaseSoftCurrency(int amount);

        void ShowRewardedVideo(UnityAction<bool> onComplete);
		
        GameSaveData LoadGameData();
        void SaveGameData(GameSaveData data);
    }
}
