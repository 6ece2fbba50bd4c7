using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// The player at the bottom of the board, showing the balls it has left to shoot.
    /// </summary>
    public class Model_PlayerController : MonoBehaviour
    {
        private static Model_PlayerController instance;
        public static Model_PlayerController GetInstance()
        {
            return instance;
        }

        [SerializeField]
        private Text _remainBallNum;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Puts the player back for a new round.
        /// </summary>
        public void ReplayGame()
        {
            UpdateRemainBallNum(LogicGame.GetInstance().mShootExtraBallNum);
        }

        public void UpdateRemainBallNum(int num)
        {
            _remainBallNum.text = "x" + num;
        }
    }
}
