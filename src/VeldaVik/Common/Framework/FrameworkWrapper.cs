/*
 * Adapts static HApi calls to the game's framework and soft-currency interfaces, so game code can
 * work through those interfaces. Every member leads to one HApi call, and the class holds no
 * state.
 */
using CalsaLio.API;
using VeldaVik.Game.Core;
using VeldaVik.Game.Currencies;
using UnityEngine.Events;

namespace VeldaVik.Common.Framework
{
    public class FrameworkWrapper : IFrameworkWrapper, ISoftCurrencyController
    {
        public float SoftCurrency => HApi.Economy.GetSoftCurrency();
        
        public bool IsRewardedVideoAvailable
            => HApi.Utils.IsCustomRewardAdReady();

        public int GamesCount => HApi.Utils.GetGamesPlayedCount();
        
        public void StartGame() => HApi.Gameplay.StartGame();

        /// <summary>
        /// Ends the session by reporting a loss to HApi, passing null as the argument.
        /// </summary>
        public void EndGame() => HApi.Gameplay.LoseGame(null);

        public void SetScore(int score) => HApi.Gameplay.SetCurrentScore(score);

        public void IncreaseSoftCurrency(int amount) => HApi.Economy.AddSoftCurrency(amount);

        /// <summary>
        /// AddSoftCurrency and IncreaseSoftCurrency lead to the same HApi call.
        /// </summary>
        public void AddSoftCurrency(int amount) => IncreaseSoftCurrency(amount);
        
        /// <summary>
        /// Spending is an add of the negated amount, so 30 is sent as -30.
        /// </summary>
        public void DecreaseSoftCurrency(int amount) => HApi.Economy.AddSoftCurrency(-amount);

        public void ShowRewardedVideo(UnityAction<bool> onComplete)
            => HApi.Utils.ShowCustomRewardAd(onComplete);
        
        /// <summary>
        /// Save data goes through HApi's custom save, typed as GameSaveData.
        /// </summary>
        public GameSaveData LoadGameData() => 
            HApi.Gameplay.GetCustomSave<GameSaveData>();
        
        public void SaveGameData(GameSaveData data) => 
            HApi.Gameplay.SetCustomSave(data);
    }
}
