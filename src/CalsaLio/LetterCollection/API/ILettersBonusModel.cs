/*
 * Bonus item contract extended with a reward availability flag, a current icon sprite, and a
 * refresh call.
 */
using CalsaLio.Economy.Bonuses.Api;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILettersBonusModel : IBonusItemModel
    {
        bool IsAnyRewardAvailable { get; }
        Sprite GetCurrentIcon();
        void Refresh();
    }
}
