/*
 * Single entry point for a player tap action.
 */
namespace VeldaVik.Game.Core
{
    public interface IGameLogic
    {
        void PerformTapAction();
    }
}
