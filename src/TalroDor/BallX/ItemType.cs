/*
 * Item kinds: a bomb, nine skins, seven accessories, diamond, three packages, eight gifts and
 * noAds, with nil as the last member; bomb holds the zero default, so an unset field reads as
 * bomb, not nil.
 */
namespace TalroDor.BallX
{
    public enum ItemType
    {
        bomb,
        skin_1,
        skin_2,
        skin_3,
        skin_4,
        skin_5,
        skin_6,
        skin_7,
        skin_8,
        skin_9,
        accessorie_1,
        accessorie_2,
        accessorie_3,
        accessorie_4,
        accessorie_5,
        accessorie_6,
        accessorie_7,
        diamond,
        package_1,
        package_2,
        package_3,
        gift_1,
        gift_2,
        gift_3,
        gift_4,
        gift_5,
        gift_6,
        gift_7,
        gift_8,
        noAds,
        nil
    }
}
