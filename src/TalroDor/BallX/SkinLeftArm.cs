/*
 * Left arm skin: Awake publishes the instance, and UpdateSkin copies Model_TryOn.skinID, which is
 * the tried-on skin or else the equipped one.
 */
using UnityEngine;

namespace TalroDor.BallX
{
    public class SkinLeftArm : MonoBehaviour
    {
        public static SkinLeftArm instance;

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
    }
}
