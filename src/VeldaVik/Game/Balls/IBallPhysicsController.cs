/*
 * Holds ball physics data and takes float values for force, speed, and bounciness updates.
 */
namespace VeldaVik.Game.Balls
{
    public interface IBallPhysicsController
    {
        BallPhysicsData Data { get; }
        void UpdateForceParams(float forceValue);
        void UpdateSpeedParams(float speedValue);
        void UpdateBouncinessParams(float bouncinessValue);
    }
}
