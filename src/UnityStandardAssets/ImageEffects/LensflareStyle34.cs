/*
 * Three lens flare styles: Ghosting, Anamorphic or Combined; Ghosting is the default.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined
    }
}
