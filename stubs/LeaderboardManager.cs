// Stand-in for the online leaderboard and sign-in service, which can't be had here. It keeps the
// best score; each call is printed as one line.
using System;

namespace TalroDor.BallX
{
    public class LeaderboardManager
    {
        private static LeaderboardManager instance;
        public static LeaderboardManager GetInstance()
        {
            if (instance == null)
            {
                instance = new LeaderboardManager();
            }
            return instance;
        }

        public int bestScore;

        public void UpdateScore(int score)
        {
            bestScore = Math.Max(bestScore, score);
            Console.WriteLine("[LeaderboardManager] UpdateScore " + score + " (best " + bestScore + ")");
        }

        public void Share()
        {
            Console.WriteLine("[LeaderboardManager] Share");
        }

        public void ShowLeaderboard()
        {
            Console.WriteLine("[LeaderboardManager] ShowLeaderboard");
        }
    }
}
