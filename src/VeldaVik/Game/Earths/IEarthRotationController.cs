/*
 * Holds earth rotation data and takes a float rotation value for updates.
 */
namespace VeldaVik.Game.Earths
{
    public interface IEarthRotationController
    {
        EarthRotationData Data { get; }
        void UpdateEarthRotationParams(float rotationValue);
    }
}
