using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// Keeps the UI layer that loaded panels are put under.
    /// </summary>
    public static class LoadPanel
    {
        public static RectTransform uiLayer;

        public static void InitPanel(RectTransform layer)
        {
            uiLayer = layer;
        }
    }
}
