using CalsaLio.API;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IBonusesModel
    {
        bool IsItemInBonuses(CustomizationID id);

        /// <summary>Seconds until the next bonus item can be claimed; -1 when none is left to wait for.</summary>
        int SecondsToNextBonus { get; }
    }
}
