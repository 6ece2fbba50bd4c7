using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// The ball in the player's hand, in the colour of the worn skin.
    /// </summary>
    public class SkinHandyBall : MonoBehaviour
    {
        public static SkinHandyBall instance;

        public Color color = Color.white;

        void Awake()
        {
            instance = this;
        }

        public void UpdateColor()
        {
            color = ColorManager.instance.ballColor;
        }
    }
}
