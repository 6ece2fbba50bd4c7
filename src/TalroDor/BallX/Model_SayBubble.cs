using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// The player's speech bubble.
    /// </summary>
    public class Model_SayBubble : MonoBehaviour
    {
        private static Model_SayBubble instance;

        [SerializeField]
        private Text _say;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Says what the player got, e.g. "+3 ball".
        /// </summary>
        public static void ShowTip(SayType type, int num)
        {
            instance._say.text = "+" + num + " " + type;
        }
    }
}
