using UnityEngine;
using UnityEngine.UI;

namespace Tools
{
    public static class Util
    {
        /// <summary>
        /// Fits the UI to the screen against the 720x1280 design: a screen wider than the design
        /// matches its height, a narrower one its width.
        /// </summary>
        public static void GetScreenSize(CanvasScaler scaler)
        {
            scaler.matchWidthOrHeight = (float)Screen.width / Screen.height > 720f / 1280f ? 1 : 0;
        }
    }
}
