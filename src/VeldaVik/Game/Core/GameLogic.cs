using VeldaVik.Common.Extensions;
using VeldaVik.Game.Balls;
using VeldaVik.Game.Currencies;
using VeldaVik.Game.Earths;
using VeldaVik.Game.FireAngles;
using VeldaVik.Game.FireForces;
using VeldaVik.Game.Scores;
using UnityEngine;

namespace VeldaVik.Game.Core
{
    /// <summary>
    /// The round: the first tap starts the game and the aim swings, the next tap throws the ball,
    /// which flies and bounces round the earth until it stops; then the score is paid as soft
    /// currency and the game ends.
    /// </summary>
    public class GameLogic : IGameLogic
    {
        private const float Gravity = 10f;
        private const float MinBounceSpeed = 1f;
        private const float RollFriction = 5f;

        private readonly IGameStateController gameStateController;
        private readonly IFireAngle fireAngle;
        private readonly IFireForceCalculator fireForceCalculator;
        private readonly IBall ball;
        private readonly IBallPhysicsController ballPhysicsController;
        private readonly IEarthRotator earthRotator;
        private readonly IScoreController scoreController;
        private readonly ISoftCurrencyController softCurrencyController;

        private Vector2 velocity;
        private float height;

        public GameLogic(IGameStateController gameStateController, IFireAngle fireAngle,
            IFireForceCalculator fireForceCalculator, IBall ball, IBallPhysicsController ballPhysicsController,
            IEarthRotator earthRotator, IScoreController scoreController, ISoftCurrencyController softCurrencyController)
        {
            this.gameStateController = gameStateController;
            this.fireAngle = fireAngle;
            this.fireForceCalculator = fireForceCalculator;
            this.ball = ball;
            this.ballPhysicsController = ballPhysicsController;
            this.earthRotator = earthRotator;
            this.scoreController = scoreController;
            this.softCurrencyController = softCurrencyController;
        }

        public void PerformTapAction()
        {
            if (gameStateController.State == GameStateEnum.Started)
            {
                scoreController.ResetScore();
                gameStateController.StartGame();
            }
            else if (gameStateController.State == GameStateEnum.Playing && ball.State == BallStateEnum.Idle)
            {
                Fire();
            }
        }

        /// <summary>
        /// One frame of play: the aim swings until the throw, then the ball flies until it stops.
        /// </summary>
        public void Update(float deltaTime)
        {
            if (gameStateController.State != GameStateEnum.Playing)
            {
                return;
            }

            switch (ball.State)
            {
                case BallStateEnum.Idle:
                    fireAngle.UpdateAngle(deltaTime);
                    break;
                case BallStateEnum.Stopped:
                    softCurrencyController.AddSoftCurrency(scoreController.Score);
                    gameStateController.EndGame();
                    break;
                default:
                    Fly(deltaTime);
                    break;
            }
        }

        private void Fire()
        {
            var angle = fireAngle.Angle;
            fireAngle.Hide();
            var data = ballPhysicsController.Data;
            ball.Fire(new Vector2(1f, 0f).Rotate(angle), new BallPhysicsData
            {
                Force = fireForceCalculator.CalculateValue(angle, data.Force),
                Speed = data.Speed,
                Bounciness = data.Bounciness
            });
            velocity = ball.Velocity;
            height = 0f;
        }

        /// <summary>
        /// Gravity pulls the ball down; each landing sends it back up with the bounciness of its
        /// vertical speed, until the bounce is too small and it rolls to a stop.
        /// </summary>
        private void Fly(float deltaTime)
        {
            velocity.y -= Gravity * deltaTime;
            height += velocity.y * deltaTime;
            var grounded = height <= 0f;
            if (grounded)
            {
                height = 0f;
                velocity.y = -velocity.y * ball.Data.Bounciness;
                if (velocity.y < MinBounceSpeed)
                {
                    velocity.y = 0f;
                    velocity.x = Mathf.Max(0f, velocity.x - RollFriction * deltaTime);
                }
            }

            earthRotator.Rotate(velocity.x * ball.Data.Speed);
            scoreController.UpdateScore(earthRotator.Angle);
            ball.Update(velocity, grounded, deltaTime);
        }
    }
}
