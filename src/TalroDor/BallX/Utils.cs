using CodeStage.AntiCheat.ObscuredTypes;

namespace TalroDor.BallX
{
    /// <summary>
    /// The player's saved state, kept in ObscuredPrefs, and the game's base values.
    /// </summary>
    public static class Utils
    {
        public const string NOADS_PRODUCT_ID = "noads";
        public const float VALUE_TIME_SCALE = 1f;
        public const float VALUE_SHOOT_DELAY = 0.1f;
        //每天全清奖励次数
        public const int VALUE_ALLCLEAR_MAXTIME = 3;

        private static readonly string GOLD = "Gold";
        private static readonly string BALLTYPE = "BallType";
        private static readonly string BOMB = "Bomb";
        private static readonly string NOADS = "NoAds";
        private static readonly string ACHIEVEMENT = "Achievement_";

        public static int currentGold;
        public static int currentBomb;
        //装备的皮肤，0 为没有
        public static int currentBallType;
        //试穿的皮肤，0 为没有
        public static int tryClothID;
        //每个成就的状态，按成就序号从 1 开始
        public static string[] achievementList;

        /// <summary>
        /// Loads the saved state; the achievement list gets one state per achievement cell.
        /// </summary>
        public static void Init()
        {
            currentGold = ObscuredPrefs.GetInt(GOLD, 0);
            currentBomb = ObscuredPrefs.GetInt(BOMB, 0);
            currentBallType = ObscuredPrefs.GetInt(BALLTYPE, 0);
            // Reset to 0 (none) on every Init.
            tryClothID = 0;
            // Init must run after AchievementManager holds every cell: the count fixes this array,
            // and ChangeAchievementState past it throws IndexOutOfRangeException.
            achievementList = new string[AchievementManager.GetInstance()._achievementList.Count];
            for (int i = 0; i < achievementList.Length; i++)
            {
                // Keys run Achievement_1, Achievement_2 and so on, matching each cell's _index.
                achievementList[i] = ObscuredPrefs.GetString(ACHIEVEMENT + (i + 1), string.Empty);
            }
        }

        public static void AddCoins(int num)
        {
            // Each change is written and saved at once, so quitting right after keeps it.
            currentGold += num;
            ObscuredPrefs.SetInt(GOLD, currentGold);
            ObscuredPrefs.Save();
        }

        public static void AddBomb(int num)
        {
            currentBomb += num;
            ObscuredPrefs.SetInt(BOMB, currentBomb);
            ObscuredPrefs.Save();
        }

        public static bool CheckISNoAds()
        {
            // Ads are on until the flag has been saved.
            return ObscuredPrefs.GetBool(NOADS, false);
        }

        public static void SetNoAds()
        {
            ObscuredPrefs.SetBool(NOADS, true);
            ObscuredPrefs.Save();
        }

        /// <summary>
        /// index starts at 1, as Model_AchievementCell's _index does.
        /// </summary>
        public static void ChangeAchievementState(int index, string state)
        {
            // Index 1 is element 0 and key Achievement_1; 0 or below throws.
            achievementList[index - 1] = state;
            ObscuredPrefs.SetString(ACHIEVEMENT + index, state);
            ObscuredPrefs.Save();
        }
    }
}
