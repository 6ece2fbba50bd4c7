/*
 * Plain value type grouping four Unity Vector3 fields: a position with its tangent, normal and
 * binormal.
 */
using UnityEngine;

namespace Dest.Math
{
    public struct CurveFrame
    {
        public Vector3 Position;
        public Vector3 Tangent;
        public Vector3 Normal;
        public Vector3 Binormal;
    }
}
