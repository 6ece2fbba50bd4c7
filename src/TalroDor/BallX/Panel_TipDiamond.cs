/*
 * Shows diamonds gained. Tip finds and caches the panel on its first call, writes the count with a
 * plus sign (500 gives "+500"), then opens the panel at the front.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// Tells the diamonds just bought.
    /// </summary>
    public class Panel_TipDiamond : PanelCore
    {
        private static Panel_TipDiamond instance;

        [SerializeField]
        private Text _num;

        public static void Tip(int num)
        {
            if (instance == null)
            {
                instance = FindPanel<Panel_TipDiamond>("Panel_TipDiamond");
            }
            instance._num.text = "+" + num;
            instance.Open(true, true);
        }
    }
}
