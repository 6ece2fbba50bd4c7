/*
 * Plain value type pairing a Unity Vector3 position with a tangent vector.
 */
using UnityEngine;

namespace Dest.Math {
    public struct PositionTangent{
    	public Vector3 Position;
    	public Vector3 Tangent;
    }
}
