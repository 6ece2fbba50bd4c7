/*
 * The kinds of bonus that an ItemEffectProperty can carry.
 */
namespace TalroDor.BallX
{
    public enum ItemEffectType
    {
        shoot_rate,
        extra_balls_game_star,
        extra_balls_each_turn,
        add_speed
    }
}
