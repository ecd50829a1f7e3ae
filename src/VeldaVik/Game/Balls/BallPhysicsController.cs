/*
 * Holds one BallPhysicsData instance for its whole life and overwrites its fields in place, so any
 * holder of Data sees new power-up values without reading it again.
 */
namespace VeldaVik.Game.Balls
{
    public class BallPhysicsController : IBallPhysicsController
    {
        public BallPhysicsData Data { get; } = new BallPhysicsData();

        public void UpdateForceParams(float forceValue) => Data.Force = forceValue;

        public void UpdateSpeedParams(float speedValue) => Data.Speed = speedValue;

        public void UpdateBouncinessParams(float bouncinessValue) => Data.Bounciness = bouncinessValue;
    }
}
