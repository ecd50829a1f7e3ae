/*
 * Game lifecycle states: started, playing, paused, and ended.
 */
namespace VeldaVik.Game.Core
{
    public enum GameStateEnum
    {
        Started,
        Playing,
        Paused,
        Ended
    }
}
