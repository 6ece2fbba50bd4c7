/*
 * One serializable bonus of a skin: its effect kind and amount.
 */
using System;

namespace TalroDor.BallX
{
    [Serializable]
    public class ItemEffectProperty
    {
        public ItemEffectType type;

        public int value;
    }
}
