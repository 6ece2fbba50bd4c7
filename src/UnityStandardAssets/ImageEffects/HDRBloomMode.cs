/*
 * Three-state HDR bloom setting: Auto, On or Off; Auto is the default.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }
}
