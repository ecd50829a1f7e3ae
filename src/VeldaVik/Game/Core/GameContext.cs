/*
 * Builds the game's objects once, on the first property read or in Awake, whichever comes first,
 * and hands them out through interface properties. All objects that need the framework share the
 * single FrameworkWrapper made here. The order of creation matters: the save controller loads the
 * levels before the power-up controllers are built from them, the idle-cash controller takes the
 * idle-cash power-up, and GameLogic comes last because it takes most of the others.
 */
using VeldaVik.Common.Formatting;
using VeldaVik.Common.Framework;
using VeldaVik.Common.Times;
using VeldaVik.Game.Balls;
using VeldaVik.Game.Earths;
using VeldaVik.Game.FireAngles;
using VeldaVik.Game.FireForces;
using VeldaVik.Game.IdleCash;
using VeldaVik.Game.PowerUps;
using VeldaVik.Game.Scores;
using UnityEngine;

namespace VeldaVik.Game.Core
{
    /// <summary>
    /// The start of the game half: makes the controllers over one FrameworkWrapper. Every property
    /// creates them on first access, so other components may read them in their Awake whatever
    /// the order of Awake calls.
    /// </summary>
    public class GameContext : MonoBehaviour
    {
        /// <summary>
        /// Set only after every field is filled, so a failed build leaves it false and the next
        /// access builds again.
        /// </summary>
        private bool created;
        private GameStateController gameStateController;
        private GameSaveController gameSaveController;
        private PowerUpController fireForceController;
        private PowerUpController ballSpeedController;
        private PowerUpController ballBouncinessController;
        private PowerUpController idleCashPowerUpController;
        private BallPhysicsController ballPhysicsController;
        private EarthRotationController earthRotationController;
        private ScoreController scoreController;
        private ShorteningFormatter shorteningFormatter;
        private Ball ball;
        private IdleCashController idleCashController;
        private FireAngle fireAngle;
        private FireForceCalculator fireForceCalculator;
        private EarthRotator earthRotator;
        private GameLogic gameLogic;

        public IGameStateController GameStateController => EnsureCreated().gameStateController;
        public IGameSaveController GameSaveController => EnsureCreated().gameSaveController;
        public IPowerUpController FireForceController => EnsureCreated().fireForceController;
        public IPowerUpController BallSpeedController => EnsureCreated().ballSpeedController;
        public IPowerUpController BallBouncinessController => EnsureCreated().ballBouncinessController;
        public IPowerUpController IdleCashPowerUpController => EnsureCreated().idleCashPowerUpController;
        public IBallPhysicsController BallPhysicsController => EnsureCreated().ballPhysicsController;
        public IEarthRotationController EarthRotationController => EnsureCreated().earthRotationController;
        public IScoreController ScoreController => EnsureCreated().scoreController;
        public IFormatter<float> ShorteningFormatter => EnsureCreated().shorteningFormatter;
        public IBall Ball => EnsureCreated().ball;
        public IIdleCashController IdleCashController => EnsureCreated().idleCashController;
        public GameLogic GameLogic => EnsureCreated().gameLogic;

        private void Awake()
        {
            // Builds the objects even when no other component reads a property.
            EnsureCreated();
        }

        private GameContext EnsureCreated()
        {
            if (created)
            {
                return this;
            }

            // The config asset is found by its type's name; if Resources has none, config is null
            // and the power-up lines below throw before created is set.
            var config = Resources.Load<GameCustomConfig>(nameof(GameCustomConfig));
            var framework = new FrameworkWrapper();
            gameStateController = new GameStateController(framework);
            gameSaveController = new GameSaveController(framework);
            // Each power-up starts at the level read from the save, and PowerUpController clamps
            // that level into its config's range.
            fireForceController = new PowerUpController(config.FireForce, gameSaveController.FireForceLevel, framework);
            ballSpeedController = new PowerUpController(config.BallSpeed, gameSaveController.BallSpeedLevel, framework);
            ballBouncinessController =
                new PowerUpController(config.BallBounciness, gameSaveController.BallBouncinessLevel, framework);
            idleCashPowerUpController = new PowerUpController(config.IdleCash, gameSaveController.IdleCashLevel, framework);
            ballPhysicsController = new BallPhysicsController();
            earthRotationController = new EarthRotationController();
            scoreController = new ScoreController(framework);
            shorteningFormatter = new ShorteningFormatter();
            ball = new Ball();
            // Takes the same instance that IdleCashPowerUpController returns, so upgrading that
            // power-up changes the cash rate at once.
            idleCashController = new IdleCashController(new SystemTimeProvider(), idleCashPowerUpController, framework);
            fireAngle = new FireAngle();
            // The calculator shares the FireAngle that GameLogic swings and hides, so its
            // perfect-angle test uses that same object.
            fireForceCalculator = new FireForceCalculator(fireAngle);
            // The rotator keeps the controller's Data instance, so later UpdateEarthRotationParams
            // calls change the turn speed without rebuilding anything.
            earthRotator = new EarthRotator(earthRotationController.Data);
            // The framework is passed in as GameLogic's soft currency controller, which pays the
            // score at the end of a round.
            gameLogic = new GameLogic(gameStateController, fireAngle, fireForceCalculator, ball, ballPhysicsController,
                earthRotator, scoreController, framework);
            created = true;
            return this;
        }
    }
}
