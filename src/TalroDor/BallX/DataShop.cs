using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// The shop's data, set in the inspector.
    /// </summary>
    public class DataShop : MonoBehaviour
    {
        public static DataShop instance;

        public diamondDetail[] diamondDetailList;

        void Awake()
        {
            instance = this;
        }
    }
}
