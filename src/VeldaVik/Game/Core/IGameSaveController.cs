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
        /// <summary>
        /// Takes a level, matching IdleCashLevel above, like the other three save methods.
        /// </summary>
        void SaveIdleCash(int level);
    }
}
