/*
 * Holds inspector-set brick and ball color arrays behind a static instance set in Awake, and picks
 * the color for the player's ball.
 */
using UnityEngine;

namespace TalroDor.BallX
{
    public class ColorManager : MonoBehaviour
    {

        [SerializeField]
        private Color[] _brickList;
        [SerializeField]
        private Color[] _ballList;


        public static ColorManager instance;
        void Awake()
        {
            instance = this;
        }

        public Color[] brickList
        {
            get { return _brickList; }
        }
        public Color[] ballList
        {
            get { return _ballList; }
        }
        public Color ballColor
        {
            get
            {
                // White is returned when the list is missing or currentBallType is out of range;
                // during an active try-on, tryClothID (at least 1) indexes the list instead.
                if(_ballList == null ||  Utils.currentBallType < 0 || Utils.currentBallType >= _ballList.Length)
                {
                    return Color.white;
                }
                if (Model_TryOn.instance != null && Model_TryOn.instance.hasTryOn && Utils.tryClothID - 1 >= 0)
                {
                    return _ballList[Utils.tryClothID];
                }
                return _ballList[Utils.currentBallType];
            }
        }
    }
}
