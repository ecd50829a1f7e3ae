/*
 * Exposes the velocity of the game context's ball, read afresh on every access.
 */
using VeldaVik.Game.Core;
using UnityEngine;

namespace VeldaVik.View.Balls
{
    public class BallAngleController : MonoBehaviour
    {
        [SerializeField] private GameContext gameContext;

        public Vector2 Velocity => gameContext.Ball.Velocity;
    }
}
