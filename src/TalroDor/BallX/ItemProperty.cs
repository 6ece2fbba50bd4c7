using System;

namespace TalroDor.BallX
{
    /// <summary>
    /// The bonuses of one skin.
    /// </summary>
    [Serializable]
    public class ItemProperty
    {
        public ItemEffectProperty[] effectList;
    }
}
