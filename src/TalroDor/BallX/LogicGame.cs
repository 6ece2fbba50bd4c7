using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace TalroDor.BallX
{
    /// <summary>
    /// The round: which save it started from and its extra balls. Shooting and blocks belong to
    /// the gameplay, which is not part of this project.
    /// </summary>
    public class LogicGame : MonoBehaviour
    {
        private static LogicGame instance;
        public static LogicGame GetInstance()
        {
            return instance;
        }

        //没有球在飞
        public bool isStable = true;
        public bool isPlaying;
        public string saveID;
        //本局开始时的额外球
        public ObscuredInt mShootExtraBallNum;
        //下一次发射时加入的球
        public ObscuredInt mAddShootBallNum;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Starts a round from the save, with the equipped start-of-game extra balls.
        /// </summary>
        public void StartGame(Model_Grid grid, string saveID)
        {
            this.saveID = saveID;
            isPlaying = true;
            isStable = true;
            mShootExtraBallNum = ItemManager.instance.extraShootBallStartGame;
            mAddShootBallNum = 0;
        }

        /// <summary>
        /// These balls join from the next shot.
        /// </summary>
        public void AddExtraShootBall(int num)
        {
            mAddShootBallNum += num;
        }

        /// <summary>
        /// Ends the round; ending it again changes nothing.
        /// </summary>
        public void GameOver()
        {
            isPlaying = false;
        }
    }
}
