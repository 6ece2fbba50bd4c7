/*
 * Names the three axis pairs XZ, XY and YZ; XZ is the zero default.
 */
namespace Dest.Math
{
    public enum SplinePlaneTypes
    {
        XZ,
        XY,
        YZ
    }
}
