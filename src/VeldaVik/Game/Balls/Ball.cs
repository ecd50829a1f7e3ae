/*
 * Tracks one throw of the ball as a state machine fed by outside physics. Fire accepts a throw
 * only while Idle, sets the start velocity and switches to Flying. Each Update copies in the
 * frame's velocity and ground contact, switches between Flying and Grounded, and counts slow
 * grounded time until the ball stops. Once Stopped, Update ignores frames and Fire refuses a
 * throw, since it needs Idle.
 */
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.Game.Balls
{
    /// <summary>
    /// The ball's state: Idle until fired, then Flying and Grounded on each landing and bounce,
    /// Stopped once it has rested on the ground for RestTimeToStop.
    /// </summary>
    public class Ball : IBall
    {
        /// <summary>
        /// A grounded ball slower than this counts as resting.
        /// </summary>
        private const float StopSpeed = 0.1f;
        private const float RestTimeToStop = 0.5f;

        private float restTime;

        public UnityAction<Vector2, BallPhysicsData> OnFired { get; set; }
        public UnityAction<BallStateEnum> OnStateChanged { get; set; }

        public BallStateEnum State { get; private set; }
        public Vector2 Velocity { get; private set; }
        public BallPhysicsData Data { get; private set; }

        public void Fire(Vector2 direction, BallPhysicsData data)
        {
            if (State != BallStateEnum.Idle)
            {
                return;
            }

            Data = data;
            // Only the direction's heading is kept. Example: direction (3, 4) with Force 10 gives
            // velocity (6, 8).
            Velocity = direction.normalized * data.Force;
            OnFired?.Invoke(direction, data);
            StartFlying();
        }

        /// <summary>
        /// Takes the physics' velocity and ground contact for the frame.
        /// </summary>
        public void Update(Vector2 velocity, bool grounded, float deltaTime)
        {
            if (State == BallStateEnum.Idle || State == BallStateEnum.Stopped)
            {
                return;
            }

            Velocity = velocity;
            if (State == BallStateEnum.Flying && grounded)
            {
                SetState(BallStateEnum.Grounded);
            }
            else if (State == BallStateEnum.Grounded && !grounded)
            {
                SetState(BallStateEnum.Flying);
            }

            // Rest time grows only while the ball is both grounded and slower than StopSpeed, and
            // any other frame resets it to 0, so the rest must be unbroken. Example: two resting
            // frames of 0.25 s reach 0.5 and stop the ball.
            restTime = grounded && velocity.magnitude < StopSpeed ? restTime + deltaTime : 0f;
            if (restTime >= RestTimeToStop)
            {
                // Velocity is zeroed before the state event, so listeners that read it see a still
                // ball.
                Velocity = Vector2.zero;
                SetState(BallStateEnum.Stopped);
            }
        }

        public void StartFlying() => SetState(BallStateEnum.Flying);

        private void SetState(BallStateEnum state)
        {
            // Repeating the same state raises no event, so the Flying or Grounded state set on
            // every frame is reported once.
            if (state != State)
            {
                State = state;
                OnStateChanged?.Invoke(state);
            }
        }
    }
}
