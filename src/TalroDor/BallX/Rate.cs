using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// Asks the player to rate the game, once, after a few finished games.
    /// </summary>
    public class Rate : MonoBehaviour
    {
        public static Rate instance;

        public int gamesBeforeRate = 3;

        private static readonly string RATE_GAMES = "Rate_Games";
        private static readonly string RATE_SHOWN = "Rate_Shown";

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Counts a finished game and shows the rate prompt when their number comes to
        /// gamesBeforeRate; true when it showed it.
        /// </summary>
        public bool CheckOut()
        {
            if (PlayerPrefs.GetInt(RATE_SHOWN) == 1)
            {
                return false;
            }
            int games = PlayerPrefs.GetInt(RATE_GAMES) + 1;
            PlayerPrefs.SetInt(RATE_GAMES, games);
            bool show = games >= gamesBeforeRate;
            if (show)
            {
                PlayerPrefs.SetInt(RATE_SHOWN, 1);
                Panel_Tip.Tip("RATE US");
            }
            PlayerPrefs.Save();
            return show;
        }

        /// <summary>
        /// The rate button leads to the app store's page, which this build has none of: there is
        /// no button to show.
        /// </summary>
        public void ShowBtn()
        {
        }
    }
}
