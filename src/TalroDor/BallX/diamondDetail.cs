using System;

namespace TalroDor.BallX
{
    /// <summary>
    /// A diamond pack: its product id and the diamonds it gives.
    /// </summary>
    [Serializable]
    public class diamondDetail
    {
        public string id;

        public int getDiamond;
    }
}
