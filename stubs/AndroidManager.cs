// Stand-in for the phone platform (the Android plug-in), which can't be had here. Each call is
// printed as one line.
using System;

namespace TalroDor.BallX
{
    public static class AndroidManager
    {
        public static void Create()
        {
            Console.WriteLine("[AndroidManager] Create");
        }

        public static void ShowMoreGamesAds()
        {
            Console.WriteLine("[AndroidManager] ShowMoreGamesAds");
        }
    }
}
