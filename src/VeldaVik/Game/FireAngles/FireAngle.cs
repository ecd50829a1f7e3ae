/*
 * Swings the aim between 15 and 75 degrees at 60 degrees per second, turning at each end, and
 * freezes once hidden. IsPerfect tests any given angle against a band 5 degrees either side of 45.
 * State changes raise OnStateChanged only when the state really changes.
 */
using VeldaVik.Common;
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.Game.FireAngles
{
    /// <summary>
    /// The aim: swings up from the lowest angle to the highest and back down at a constant speed
    /// until it is hidden by the throw. Angles in degrees above the ground.
    /// </summary>
    public class FireAngle : IFireAngle
    {
        public const float PerfectAngle = 45f;

        private const float AngleSpeed = 60f;
        private const float PerfectHalfWidth = 5f;

        private readonly FloatRange range = new FloatRange { Min = 15f, Max = 75f };
        private readonly AngleRange perfectRange =
            new AngleRange(PerfectAngle - PerfectHalfWidth, PerfectAngle + PerfectHalfWidth);

        public FireAngle()
        {
            State = FireAngleStateEnum.GowingUp;
            Angle = range.Min;
        }

        public UnityAction<FireAngleStateEnum> OnStateChanged { get; set; }

        public FireAngleStateEnum State { get; private set; }
        public float Angle { get; private set; }

        public void UpdateAngle(float deltaTime)
        {
            if (State == FireAngleStateEnum.Hidden)
            {
                return;
            }

            var step = AngleSpeed * deltaTime;
            // Clamping lands an overshooting step exactly on the end, so the checks below turn the
            // swing. Example: at 70 going up with 0.1 s, the step of 6 gives 76, clamped to 75,
            // and the state becomes GoingDown.
            Angle = range.Clamp(State == FireAngleStateEnum.GowingUp ? Angle + step : Angle - step);
            if (Angle >= range.Max)
            {
                SetState(FireAngleStateEnum.GoingDown);
            }
            else if (Angle <= range.Min)
            {
                SetState(FireAngleStateEnum.GowingUp);
            }
        }

        /// <summary>
        /// Nothing in this class leaves Hidden, so the aim stays still after the throw.
        /// </summary>
        public void Hide() => SetState(FireAngleStateEnum.Hidden);

        /// <summary>
        /// The band given to AngleRange runs from 40 to 50 degrees.
        /// </summary>
        public bool IsPerfect(float angle) => perfectRange.IsInRange(angle);

        private void SetState(FireAngleStateEnum state)
        {
            if (state != State)
            {
                State = state;
                OnStateChanged?.Invoke(state);
            }
        }
    }
}
