namespace TalroDor.BallX
{
    /// <summary>
    /// Marks what a ball can hit.
    /// </summary>
    public interface IHitableByBall
    {
    }
}
