/*
 * Four power-up button kinds: fire force, ball speed, ball bounciness, and idle cash.
 */
namespace VeldaVik.View.PowerUps
{
    public enum PowerUpButtonTypeEnum
    {
        FireForce,
        BallSpeed,
        BallBounciness,
        IdleCash,
    }
}
