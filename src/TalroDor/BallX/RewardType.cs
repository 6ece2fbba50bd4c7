/*
 * Two reward kinds, Diamond and Bomb; Diamond is the zero default value.
 */
namespace TalroDor.BallX
{
    public enum RewardType
    {
        Diamond,
        Bomb
    }
}
