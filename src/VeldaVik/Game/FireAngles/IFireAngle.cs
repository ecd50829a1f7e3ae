/*
 * Fire angle contract. UpdateAngle takes a delta time, Hide hides the angle, IsPerfect tests a
 * given angle, and a settable callback reports state changes.
 */
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.Game.FireAngles
{
    public interface IFireAngle
    {
        UnityAction<FireAngleStateEnum> OnStateChanged { get; set; }

        FireAngleStateEnum State { get; }
        float Angle { get; }

        void UpdateAngle(float deltaTime);
        void Hide();

        bool IsPerfect(float angle);
    }
}
