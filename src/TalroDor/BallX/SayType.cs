/*
 * The kinds of gain that the speech bubble names, printed by enum name.
 */
namespace TalroDor.BallX
{
    public enum SayType
    {
        ball,
        gold
    }
}
