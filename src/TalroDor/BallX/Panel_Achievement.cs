/***************************************
*描述：成就面板总管
***************************************/
using UnityEngine;
using UnityEngine.UI;
using MyClassLibrary;

namespace TalroDor.BallX
{
    public class Panel_Achievement : PanelCore
    {

        private static Panel_Achievement instance;

        /// <summary>
        /// Prefers an existing Panel_Achievement child of the scene object named "UI" and loads the
        /// Resources prefab only when there is none. If no "UI" object exists, the transform access
        /// throws.
        /// </summary>
        public static Panel_Achievement GetInstance()
        {
            //如果实例不存在
            if (instance == null)
            {
                Transform itemTrans = GameObject.Find("UI").transform.Find("Panel_Achievement");
                if (itemTrans == null)
                {
                    instance = Instantiate<Panel_Achievement>(Resources.Load<Panel_Achievement>("panel/Panel_Achievement"));
                }
                else
                {
                    instance = itemTrans.GetComponent<Panel_Achievement>();
                }
            }
            return instance;
        }

    }
}
