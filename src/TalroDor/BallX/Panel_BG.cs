namespace TalroDor.BallX
{
    /// <summary>
    /// The dark background behind a panel.
    /// </summary>
    public class Panel_BG : PanelCore
    {
        private static Panel_BG instance;

        /// <summary>
        /// Shows the background at the front; the panel it serves then comes above it.
        /// </summary>
        public static void Show()
        {
            if (instance == null)
            {
                instance = FindPanel<Panel_BG>("Panel_BG");
            }
            instance.Open(true, true);
        }
    }
}
