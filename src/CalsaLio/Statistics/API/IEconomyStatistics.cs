/*
 * Economy statistics: a settable count of claimed retention bonuses and a read-only
 * SoftCurrencyBalance.
 */
using CalsaLio.Statistics.Structs;
using UnityEngine;

namespace CalsaLio.Statistics.API
{
    public interface IEconomyStatistics
    {
        int RetentionBonusesClaimed { get; set; }
        SoftCurrencyBalance SoftCurrencyBalance { get; }
        void Init();
    }
}
