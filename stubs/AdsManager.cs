// Stand-in for the ad, billing and analytics services, which can't be had here. Each call is
// printed as one line. Billing answers unpaid: a purchase's callback runs only when a test sets
// purchasesSucceed itself.
using System;

namespace TalroDor.BallX
{
    public static class AdsManager
    {
        /// <summary>
        /// What a video answers: watched, unless a test says otherwise.
        /// </summary>
        public static bool videoWatched = true;

        /// <summary>
        /// Only a test's own call may set this.
        /// </summary>
        public static bool purchasesSucceed;

        public static void ShowInterstitial()
        {
            Console.WriteLine("[AdsManager] ShowInterstitial");
        }

        public static void NoAds()
        {
            Console.WriteLine("[AdsManager] NoAds");
        }

        public static void ShowVideo(string place, Action<bool> callback)
        {
            Console.WriteLine("[AdsManager] ShowVideo " + place + " -> " + (videoWatched ? "watched" : "not watched"));
            callback(videoWatched);
        }

        public static void UseRMBBuy(string productID, Action<string> callback)
        {
            Console.WriteLine("[AdsManager] UseRMBBuy " + productID + " -> " + (purchasesSucceed ? "paid" : "unpaid"));
            if (purchasesSucceed)
            {
                callback(productID);
            }
        }

        public static void CheckPoint(string eventName, string a, string b, string c)
        {
            Console.WriteLine("[AdsManager] CheckPoint " + eventName + " " + a + " " + b + " " + c);
        }
    }
}
