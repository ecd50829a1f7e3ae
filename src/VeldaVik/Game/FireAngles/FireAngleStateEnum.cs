/*
 * Three fire angle states, two of movement and one hidden.
 */
namespace VeldaVik.Game.FireAngles
{
    public enum FireAngleStateEnum
    {
        GoingDown,
        GowingUp,
        Hidden,
    }
}
