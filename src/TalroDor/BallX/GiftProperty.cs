/*
 * A serializable gift data type, which declares no fields.
 */
using System;

namespace TalroDor.BallX
{
    [Serializable]
    public class GiftProperty
    {
    }
}
