using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// The in-game button that removes a row of blocks.
    /// </summary>
    public class Model_RemoveRowBtn : MonoBehaviour
    {
        public static Model_RemoveRowBtn instance;

        void Awake()
        {
            instance = this;
        }

        public void Hide(bool isHide)
        {
            gameObject.SetActive(!isHide);
        }
    }
}
