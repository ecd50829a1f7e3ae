/*
 * Loads the save data once, in the constructor, and keeps that object for the controller's life.
 * The level getters read its fields, and each save method changes one field and then writes the
 * whole object back through the framework, so every level change is a full save.
 */
using VeldaVik.Common.Framework;

namespace VeldaVik.Game.Core
{
    public class GameSaveController : IGameSaveController
    {
        private readonly IFrameworkWrapper framework;
        private readonly GameSaveData data;

        public GameSaveController(IFrameworkWrapper framework)
        {
            this.framework = framework;
            // GameContext reads the levels from this load before it builds the power-up
            // controllers.
            data = framework.LoadGameData();
        }

        public int FireForceLevel => data.FireForceLevel;
        public int BallSpeedLevel => data.BallSpeedLevel;
        public int BallBouncinessLevel => data.BallBouncinessLevel;
        public int IdleCashLevel => data.IdleCashLevel;

        public void SaveFireForceLevel(int level)
        {
            data.FireForceLevel = level;
            Save();
        }

        public void SaveBallSpeedLevel(int level)
        {
            data.BallSpeedLevel = level;
            Save();
        }

        public void SaveBallBouncinessLevel(int level)
        {
            data.BallBouncinessLevel = level;
            Save();
        }

        public void SaveIdleCashLevel(int level)
        {
            data.IdleCashLevel = level;
            Save();
        }

        private void Save() => framework.SaveGameData(data);
    }
}
