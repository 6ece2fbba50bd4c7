using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// A short message at the front of the screen.
    /// </summary>
    public class Panel_Tip : PanelCore
    {
        private static Panel_Tip instance;

        [SerializeField]
        private Text _tip;

        /// <summary>
        /// Shows the localised text of the key.
        /// </summary>
        public static void Tip(string key)
        {
            if (instance == null)
            {
                instance = FindPanel<Panel_Tip>("Panel_Tip");
            }
            LanguageMananger.Get(instance._tip, key);
            instance.Open(true, true);
        }
    }
}
