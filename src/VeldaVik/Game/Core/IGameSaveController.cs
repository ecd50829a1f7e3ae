/*
 * Saved levels for fire force, ball speed, ball bounciness, and idle cash. Each level has a
 * read-only property and a matching save method.
 */
namespace VeldaVik.Game.Core
{
    public interface IGameSaveController
    {
        int FireForceLevel { get; }
        int BallSpeedLevel { get; }
        int BallBouncinessLevel { get; }
        int IdleCashLevel { get; }
        
        void SaveFireForceLevel(int level);
        void SaveBallSpeedLevel(int level);
        void SaveBallBouncinessLevel(int level);
        void SaveIdleCashLevel(int level);
    }
}
