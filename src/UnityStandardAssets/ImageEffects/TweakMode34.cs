/*
 * Two settings levels, Basic or Complex; Basic is the zero default value.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic,
        Complex
    }
}
