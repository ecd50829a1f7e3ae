/*
 * Keeps one EarthRotationData instance and overwrites its value in place for every holder.
 */
namespace VeldaVik.Game.Earths
{
    public class EarthRotationController : IEarthRotationController
    {
        public EarthRotationData Data { get; } = new EarthRotationData();

        public void UpdateEarthRotationParams(float rotationValue) => Data.RotationValue = rotationValue;
    }
}
