using UnityEngine;

namespace TalroDor.BallX
{
    public class SkinBody : MonoBehaviour
    {
        public static SkinBody instance;

        //显示的皮肤
        public int skinID;

        void Awake()
        {
            instance = this;
        }

        public void UpdateSkin()
        {
            skinID = Model_TryOn.skinID;
        }

        /// <summary>
        /// The body's animation belongs to the gameplay, which is not part of this project.
        /// </summary>
        public void BodyChange()
        {
        }
    }
}
