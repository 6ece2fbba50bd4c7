/*
 * Five shop categories as enum values; item is the zero default value.
 */
namespace TalroDor.BallX
{
    public enum ShopType
    {
        item,
        diamond,
        activity,
        functionItems,
        gift
    }
}
