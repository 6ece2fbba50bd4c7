/*
 * Panel showing an item just got and its count. It is found once through FindPanel and cached.
 * Show writes the enum name and the count, such as "noAds x1", then opens the panel at the front.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// Shows what the player just got, and how many.
    /// </summary>
    public class Model_ShopEffect : PanelCore
    {
        private static Model_ShopEffect instance;
        public static Model_ShopEffect GetInstance()
        {
            if (instance == null)
            {
                instance = FindPanel<Model_ShopEffect>("Model_ShopEffect");
            }
            return instance;
        }

        [SerializeField]
        private Text _item;

        public void Show(ItemType type, int num)
        {
            _item.text = type + " x" + num;
            Open(true, true);
        }
    }
}
