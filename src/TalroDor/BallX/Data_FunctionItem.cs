using System;

namespace TalroDor.BallX
{
    /// <summary>
    /// An item bought with money, such as noAds; cost is its price in dollars.
    /// </summary>
    [Serializable]
    public class Data_FunctionItem
    {
        public ItemType type;

        public float cost;
    }
}
