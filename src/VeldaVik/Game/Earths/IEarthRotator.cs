/*
 * Exposes the earth angle as a float and rotates from a ball velocity.
 */
namespace VeldaVik.Game.Earths
{
    public interface IEarthRotator
    {
        float Angle { get; }
        void Rotate(float ballVelocity);
    }
}
