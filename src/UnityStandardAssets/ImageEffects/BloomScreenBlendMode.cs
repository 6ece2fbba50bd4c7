/*
 * Two bloom blend choices, Screen or Add; Screen is the zero default.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen,
        Add
    }
}
