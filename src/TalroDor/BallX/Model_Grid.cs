using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// The board. Its blocks belong to the gameplay, which is not part of this project, so it
    /// holds none: these are the calls the rest of the game makes on it.
    /// </summary>
    public class Model_Grid : MonoBehaviour
    {
        public static Model_Grid instance;

        void Awake()
        {
            instance = this;
        }

        public void InitData()
        {
        }

        public void RemoveAllBlock()
        {
        }

        public void UpdateSkin()
        {
        }
    }
}
