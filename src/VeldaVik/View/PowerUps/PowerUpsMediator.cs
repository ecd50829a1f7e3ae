/*
 * Connects the four power-up controllers to the game systems they affect. Start pushes each
 * current value into the ball physics and earth rotation controllers. Each later OnUpgraded event
 * saves the new level, pushes the new value again and raises a matching UnityEvent for scene
 * listeners. The fire force value drives both ball force and earth rotation, ball speed and
 * bounciness each feed one physics setting, and idle cash is only saved. Awake caches every
 * reference from gameContext, which OnEnable needs before it subscribes.
 */
using VeldaVik.Game.Balls;
using VeldaVik.Game.Core;
using VeldaVik.Game.Earths;
using VeldaVik.Game.PowerUps;
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.View.PowerUps
{
    public class PowerUpsMediator : MonoBehaviour
    {
        [SerializeField] private GameContext gameContext;
        
        private IGameSaveController gameSaveController;
        private IBallPhysicsController ballPhysicsController;
        private IEarthRotationController earthRotationController;
        
        private IPowerUpController fireForceController;
        private IPowerUpController ballSpeedController;
        private IPowerUpController ballBouncinessController;
        private IPowerUpController idleCashPowerUpController;

        /// <summary>
        /// Raised after the save and the physics update, so listeners see the new values already in
        /// place.
        /// </summary>
        public UnityEvent OnForceUpgraded;
        public UnityEvent OnSpeedUpgraded;
        public UnityEvent OnBounceUpgraded;
        public UnityEvent OnIdleCashUpgraded;
        
        /// <summary>
        /// Stops at the first controller that can upgrade; true when any of the four can.
        /// </summary>
        public bool CanUpgradeAny => fireForceController.CanUpgrade()
            || ballSpeedController.CanUpgrade()
            || ballBouncinessController.CanUpgrade()
            || idleCashPowerUpController.CanUpgrade();
        
        /// <summary>
        /// True once any controller's level is above 0.
        /// </summary>
        public bool HasUpgradedAny => fireForceController.Level > 0
            || ballSpeedController.Level > 0
            || idleCashPowerUpController.Level > 0
            || ballBouncinessController.Level > 0;

        private void Awake()
        {
            gameSaveController = gameContext.GameSaveController;
            ballPhysicsController = gameContext.BallPhysicsController;
            earthRotationController = gameContext.EarthRotationController;
            fireForceController = gameContext.FireForceController;
            ballSpeedController = gameContext.BallSpeedController;
            ballBouncinessController = gameContext.BallBouncinessController;
            idleCashPowerUpController = gameContext.IdleCashPowerUpController;
        }

        private void Start()
        {
            // Applies the current values once at start, since the handlers below only run on later
            // upgrades.
            ballPhysicsController.UpdateForceParams(fireForceController.CurrentData.Value);
            ballPhysicsController.UpdateSpeedParams(ballSpeedController.CurrentData.Value);   
            ballPhysicsController.UpdateBouncinessParams(ballBouncinessController.CurrentData.Value);
            // Earth rotation reads the fire force value, the same one passed to UpdateForceParams.
            earthRotationController.UpdateEarthRotationParams(fireForceController.CurrentData.Value);
        }
        
        private void OnEnable()
        {
            fireForceController.OnUpgraded += HandleFireForceUpgraded;
            ballSpeedController.OnUpgraded += HandleBallSpeedUpgraded;
            ballBouncinessController.OnUpgraded += HandleBallBouncinessUpgraded;
            idleCashPowerUpController.OnUpgraded += HandleIdleCashUpgraded;
        }

        private void OnDisable()
        {
            // Each unsubscribe is guarded separately, so a null controller skips only its own
            // handler.
            if (fireForceController != null)
            {
                fireForceController.OnUpgraded -= HandleFireForceUpgraded;
            }

            if (ballSpeedController != null)
            {
                ballSpeedController.OnUpgraded -= HandleBallSpeedUpgraded;
            }

            if (ballBouncinessController != null)
            {
                ballBouncinessController.OnUpgraded -= HandleBallBouncinessUpgraded;
            }

            if (idleCashPowerUpController != null)
            {
                idleCashPowerUpController.OnUpgraded -= HandleIdleCashUpgraded;
            }
        }

        private void HandleFireForceUpgraded()
        {
            // Saves first, then updates gameplay, then notifies; the same order holds in each
            // handler below.
            gameSaveController.SaveFireForceLevel(fireForceController.Level);
            ballPhysicsController.UpdateForceParams(fireForceController.CurrentData.Value);
            earthRotationController.UpdateEarthRotationParams(fireForceController.CurrentData.Value);

            OnForceUpgraded?.Invoke();
        }
        
        private void HandleBallSpeedUpgraded()
        {
            gameSaveController.SaveBallSpeedLevel(ballSpeedController.Level);
            ballPhysicsController.UpdateSpeedParams(ballSpeedController.CurrentData.Value);
            
            OnSpeedUpgraded?.Invoke();
        }

        private void HandleBallBouncinessUpgraded()
        {
            gameSaveController.SaveBallBouncinessLevel(ballBouncinessController.Level);
            ballPhysicsController.UpdateBouncinessParams(ballBouncinessController.CurrentData.Value);
            
            OnBounceUpgraded?.Invoke();
        }
        
        private void HandleIdleCashUpgraded()
        {
            // Idle cash feeds no physics or rotation here, so only its level is saved before
            // notifying.
            gameSaveController.SaveIdleCashLevel(idleCashPowerUpController.Level);
            
            OnIdleCashUpgraded?.Invoke();
        }
    }
}
