using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// One diamond pack of the diamond shop.
    /// </summary>
    public class Model_DiamondCell : MonoBehaviour
    {
        [SerializeField]
        private Text _diamondNum;

        public void UpdateData(diamondDetail detail)
        {
            _diamondNum.text = "x" + detail.getDiamond;
        }
    }
}
