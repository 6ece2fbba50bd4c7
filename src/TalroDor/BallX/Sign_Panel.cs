/*
 * Sign-in panel with a cached GetInstance: it uses the panel under UI if one is there, otherwise
 * it instantiates prefab panel/Sign_Panel.
 */
namespace TalroDor.BallX
{
    /// <summary>
    /// The daily sign-in panel.
    /// </summary>
    public class Sign_Panel : PanelCore
    {
        private static Sign_Panel instance;
        public static Sign_Panel GetInstance()
        {
            if (instance == null)
            {
                instance = FindPanel<Sign_Panel>("Sign_Panel");
            }
            return instance;
        }
    }
}
