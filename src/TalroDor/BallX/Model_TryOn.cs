using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// The skin try-on: while hasTryOn, the player wears Utils.tryClothID.
    /// </summary>
    public class Model_TryOn : MonoBehaviour
    {
        public static Model_TryOn instance;

        public bool hasTryOn;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The skin the player shows: the tried-on one during a try-on, else the equipped one.
        /// </summary>
        public static int skinID
        {
            get { return instance != null && instance.hasTryOn && Utils.tryClothID > 0 ? Utils.tryClothID : Utils.currentBallType; }
        }
    }
}
