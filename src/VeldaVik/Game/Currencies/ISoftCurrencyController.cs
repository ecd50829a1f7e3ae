/*
 * Adds an int amount of soft currency.
 */
namespace VeldaVik.Game.Currencies
{
    public interface ISoftCurrencyController
    {
        void AddSoftCurrency(int amount);
    }
}
