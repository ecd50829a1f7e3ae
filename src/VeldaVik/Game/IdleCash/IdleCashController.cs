/*
 * Works out idle earnings from the time stored at the last activation or collection: the elapsed
 * milliseconds become seconds, times the power-up's current value per second, floored to whole
 * cash. Collecting pays that amount through the framework and moves the stored time to the
 * collection time, so the fraction lost to flooring is dropped. The controller is active only once
 * a time is stored, which Activate does.
 */
using VeldaVik.Common.Framework;
using VeldaVik.Common.Times;
using VeldaVik.Game.PowerUps;
using UnityEngine;

namespace VeldaVik.Game.IdleCash
{
    /// <summary>
    /// The idle-cash power-up's CurrentData.Value is soft currency per second since the last
    /// update (activation or collection); times are the provider's milliseconds, the last one
    /// kept in PlayerPrefs.
    /// </summary>
    public class IdleCashController : IIdleCashController
    {
        private const string LastUpdateKey = "VeldaVik.IdleCash.LastUpdate";

        private readonly ITimeProvider timeProvider;
        private readonly IPowerUpController powerUp;
        private readonly IFrameworkWrapper framework;

        public IdleCashController(ITimeProvider timeProvider, IPowerUpController powerUp, IFrameworkWrapper framework)
        {
            this.timeProvider = timeProvider;
            this.powerUp = powerUp;
            this.framework = framework;
        }

        public long GetCurrentTime() => timeProvider.CurrentTime;

        /// <summary>
        /// Seconds; 0 when not active.
        /// </summary>
        public float GetTimeSinceLastUpdate(long currentTime) =>
            IsActive() ? (currentTime - LastUpdate) / 1000f : 0f;

        /// <summary>
        /// Example: 2,500 ms since the last update at a value of 3 gives 7.5, floored to 7.
        /// </summary>
        public int GetCashSinceLastUpdate(long currentTime) =>
            Mathf.FloorToInt(GetTimeSinceLastUpdate(currentTime) * powerUp.CurrentData.Value);

        public void CollectCash(long currentTime)
        {
            int cash = GetCashSinceLastUpdate(currentTime);
            // Zero or negative cash skips the payment, but the stored time still moves forward.
            if (cash > 0)
            {
                framework.IncreaseSoftCurrency(cash);
            }

            SetLastUpdate(currentTime);
        }

        public bool IsActive() => PlayerPrefs.HasKey(LastUpdateKey);

        public void Activate() => SetLastUpdate(GetCurrentTime());

        /// <summary>
        /// Read only when IsActive has found the key; without it there is no text to parse.
        /// </summary>
        private long LastUpdate => long.Parse(PlayerPrefs.GetString(LastUpdateKey));

        private static void SetLastUpdate(long time) => PlayerPrefs.SetString(LastUpdateKey, time.ToString());
    }
}
