/*
 * Four ball states: idle, flying, grounded, and stopped.
 */
namespace VeldaVik.Game.Balls
{
    public enum BallStateEnum
    {
        Idle,
        Flying,
        Grounded,
        Stopped,
    }
}
