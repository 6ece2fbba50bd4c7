using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// The game screen behind the panels, with the gold count.
    /// </summary>
    public class Model_Background : MonoBehaviour
    {
        private static Model_Background instance;
        public static Model_Background GetInstance()
        {
            return instance;
        }

        public Text goldNum;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            goldNum.text = Utils.currentGold + string.Empty;
        }

        /// <summary>
        /// Balls belong to the gameplay, which is not part of this project: there are none to
        /// remove.
        /// </summary>
        public void RemoveAllBall()
        {
        }
    }
}
