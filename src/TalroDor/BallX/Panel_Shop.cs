/*
 * Shop panel, cached on the first GetInstance. Every Open refreshes the gold text first through
 * PrePareOpen, so 250 gold reads "X250". UpdateGold can also be called while the panel is open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// The shop, showing the player's gold.
    /// </summary>
    public class Panel_Shop : PanelCore
    {
        private static Panel_Shop instance;
        public static Panel_Shop GetInstance()
        {
            if (instance == null)
            {
                instance = FindPanel<Panel_Shop>("Panel_Shop");
            }
            return instance;
        }

        [SerializeField]
        private Text _goldNum;

        protected override void PrePareOpen()
        {
            UpdateGold();
        }

        public void UpdateGold()
        {
            _goldNum.text = "X" + Utils.currentGold;
        }
    }
}
