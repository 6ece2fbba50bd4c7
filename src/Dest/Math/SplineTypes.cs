/*
 * Two-value enum telling open from closed; Open is the zero default value.
 */
namespace Dest.Math
{
    public enum SplineTypes
    {
        Open,
        Closed,
    }
}
