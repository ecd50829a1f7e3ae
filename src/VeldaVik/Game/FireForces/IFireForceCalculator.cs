/*
 * Computes a float value from an angle and a maximum value.
 */
namespace VeldaVik.Game.FireForces
{
    public interface IFireForceCalculator
    {
        float CalculateValue(float angle, float maxValue);
    }
}
