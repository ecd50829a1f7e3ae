/*
 * Ball contract. Fire takes a direction and physics data. Update takes a velocity, a grounded flag
 * and a delta time. Settable callbacks report firing and state changes.
 */
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.Game.Balls
{
    public interface IBall
    {
        UnityAction<Vector2, BallPhysicsData> OnFired { get; set; }
        UnityAction<BallStateEnum> OnStateChanged { get; set; }
        
        BallStateEnum State { get; }
        Vector2 Velocity { get; }
        BallPhysicsData Data { get; }
        
        void Fire(Vector2 direction, BallPhysicsData data);
        void Update(Vector2 velocity, bool grounded, float deltaTime);
        void StartFlying();
    }
}
