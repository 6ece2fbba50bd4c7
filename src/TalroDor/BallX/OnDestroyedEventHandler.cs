/*
 * Delegate type whose callbacks receive the IHitableByBall instance passed as sender.
 */
namespace TalroDor.BallX
{
    public delegate void OnDestroyedEventHandler (IHitableByBall sender);
}
