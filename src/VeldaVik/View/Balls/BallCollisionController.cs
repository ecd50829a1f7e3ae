/*
 * Raises OnHit whenever the game context's ball reports a change to the Grounded state. The ball
 * is fetched once in Awake, and its event is listened to only while this component is enabled.
 */
using VeldaVik.Game.Balls;
using VeldaVik.Game.Core;
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.View.Balls
{
    /// <summary>
    /// Raises OnHit each time the ball lands.
    /// </summary>
    public class BallCollisionController : MonoBehaviour
    {
        [SerializeField] private GameContext gameContext;

        private IBall ball;

        public event UnityAction OnHit;

        private void Awake()
        {
            ball = gameContext.Ball;
        }

        private void OnEnable()
        {
            ball.OnStateChanged += HandleBallStateChanged;
        }

        private void OnDisable()
        {
            if (ball != null)
            {
                ball.OnStateChanged -= HandleBallStateChanged;
            }
        }

        private void HandleBallStateChanged(BallStateEnum state)
        {
            // Every other state is ignored, so only a change into Grounded counts as a hit.
            if (state == BallStateEnum.Grounded)
            {
                OnHit?.Invoke();
            }
        }
    }
}
