/*
 * Pause panel behind a cached GetInstance, which uses the panel under UI or instantiates its
 * prefab on the first call.
 */
using UnityEngine.UI;

namespace TalroDor.BallX
{
    public class Panel_Pause : PanelCore
    {
        private static Panel_Pause instance;
        public static Panel_Pause GetInstance()
        {
            if (instance == null)
            {
                instance = FindPanel<Panel_Pause>("Panel_Pause");
            }
            return instance;
        }

        //背景
        public Image _bgImg;
    }
}
