/*
 * Start-screen panel. OnAwake brings the panel to the front, restores the saved mute choice and
 * wires the eight buttons. It also starts the background music unless a sound with the id "Music"
 * already exists. Start sets button visibility from GameManager flags, localizes labels and logs a
 * home view. Play and load both enter the game through GameManager, with the turn-data and
 * clear-data save keys respectively. The other buttons open the shop, sign-in, achievement and
 * leaderboard panels, toggle sound or show more games.
 */
using UnityEngine;
using UnityEngine.UI;
using TalroDor.BallX;
using MyClassLibrary;

/***************************************
*描述：开始面板
***************************************/
namespace TalroDor.BallX
{
    public class Panel_Open : PanelCore
    {

        private static Panel_Open instance;
        /// <summary>
        /// PlayerPrefs key for the mute choice: 1 means muted, and a missing key reads as 0, so
        /// sound starts on.
        /// </summary>
        public static readonly string muteID = "isMute";

        [SerializeField]
        private Image _confirmButtonImg;

        [SerializeField]
        private Image _moreButtonImg;

        [SerializeField]
        private Image _muteButtonImg;

        [SerializeField]
        private Image _shopButtonImg;

        [SerializeField]
        private Image _LoadButtonImg;

        [SerializeField]
        private Image _signButtonImg;

        [SerializeField]
        private Image _leaderboardButtonImg;

        [SerializeField]
        private Image _achievementButtonImg;

        [SerializeField]
        private Text m_playText;
        [SerializeField]
        private Text m_moreGameText;
        [SerializeField]
        private Text m_signInText;
        [SerializeField]
        private Text m_soundText;
        [SerializeField]
        private Text m_shopText;
        [SerializeField]
        private Text m_leaderboard;
        [SerializeField]
        private Text m_achievement;

        [SerializeField]
        GameObject _muteGo;
        [SerializeField]
        GameObject _soundGo;
        [SerializeField]
        Text _version;

        private bool _mute;
       
        #region
        public static Panel_Open GetInstance()
        {
            //如果实例不存在
            if (instance == null)
            {
                Transform itemTrans = GameObject.Find("UI").transform.Find("Panel_Open");
                if (itemTrans == null)
                {
                    instance = Instantiate<Panel_Open>(Resources.Load<Panel_Open>("panel/Panel_Open"));
                }
                else
                {
                    instance = itemTrans.GetComponent<Panel_Open>();
                }
            }
            //返回实例
            return instance;
        }
        #endregion

        protected override void OnAwake()
        {
            // Brings the panel to the front and pins it to the anchor origin.
            trans.SetAsLastSibling();
            rectTrans.anchoredPosition = Vector2.zero;

            // The icons and SoundManager take the saved choice here, before any music starts.
            _mute = PlayerPrefs.GetInt(muteID) == 1;
            _muteGo.SetActive(_mute);
            _soundGo.SetActive(!_mute);
            ActiveButton(_muteButtonImg).click = CheckMute;
            SoundManager.GetInstance().mute = _mute;

            ActiveButton(_confirmButtonImg).click = StartGame;
            ActiveButton(_moreButtonImg).click = MoreGame;
            ActiveButton(_shopButtonImg).click = OpenShop;
            ActiveButton(_LoadButtonImg).click = ContinueClearGame;
            ActiveButton(_signButtonImg).click = SignGame;
            ActiveButton(_leaderboardButtonImg).click = ShowLeaderboard;
            ActiveButton(_achievementButtonImg).click = OpenAchievement;

            string MusicName = "Music";
            // The music is tagged with the id "Music" so a later awake finds it and does not start
            // a second copy.
            if(!SoundManager.GetInstance().FindSound(MusicName))
            {
                SoundShot shot = SoundManager.GetInstance().Play(Resources.Load<AudioClip>("ballXSounds/music"), true);
                shot.id = MusicName;
            }

            _version.text = "v "+Application.version;
            // Resets "Fist_show_watch" to 0 on every awake.
            PlayerPrefs.SetInt("Fist_show_watch",0);
            PlayerPrefs.Save();
        }

        void Start()
        {
            // The leaderboard button is hidden again right after, so it ends hidden whatever
            // isUseLeaderboard holds.
            _leaderboardButtonImg.gameObject.SetActive(GameManager.GetInstance().isUseLeaderboard);
            _achievementButtonImg.gameObject.SetActive(GameManager.GetInstance().isShowAchievement);

            _leaderboardButtonImg.gameObject.SetActive(false);

            ChangeLanguage();
            AdsManager.CheckPoint("home_show",string.Empty,string.Empty,string.Empty);
        }

        private void ChangeLanguage()
        {
            // Keys must match the language table entries exactly as written, letter case included.
            LanguageMananger.Get(m_playText, "PlAY");
            LanguageMananger.Get(m_moreGameText, "MORE GAME");
            LanguageMananger.Get(m_signInText, "SIGN IN");
            LanguageMananger.Get(m_soundText, "SOUND");
            LanguageMananger.Get(m_shopText, "SHOP");
            LanguageMananger.Get(m_leaderboard, "Leaderboard");
            LanguageMananger.Get(m_achievement, "Achievement");
        }
        #region
        void OpenShop(MyButton myButton)
        {
            Panel_Shop _shop = Panel_Shop.GetInstance();

            // Clears any close hook left on the shared shop, such as the one Panel_Fail sets, so
            // it does not run after opening from here.
            _shop.StartClose = null;

            _shop.gameObject.SetActive(true);
            _shop.Open(true, true);
            AdsManager.CheckPoint("shop_entrance_click","1",string.Empty,string.Empty);
            AdsManager.CheckPoint("shop_entrance_show","1",string.Empty,string.Empty);
        }
        #endregion
        #region
        void CheckMute(MyButton myButton)
        {
            // The toggle is reported to the achievement manager only when achievements are
            // enabled.
            if(GameManager.GetInstance().isShowAchievement)
            {
                AchievementManager.GetInstance().Add(AchievementType._soundNums, 0);
            }
            _mute = !_mute;
            _muteGo.SetActive(_mute);
            _soundGo.SetActive(!_mute);
            SoundManager.GetInstance().mute = _mute;

            // The choice is saved at once so it survives a restart.
            if (_mute) PlayerPrefs.SetInt(muteID, 1);
            else PlayerPrefs.SetInt(muteID, 0);
            PlayerPrefs.Save();

            if (_mute)
            {
                // A tip shows only when muting; the analytics event sends "1" for muted and "2"
                // for unmuted.
                Panel_Tip.Tip("MUTE");
            }
            AdsManager.CheckPoint("sound_click", "1",_mute ? "1" : "2", string.Empty);
        }
        #endregion
        #region
        void StartGame(MyButton myButton)
        {
            // InGame(true) runs before StartGame, which starts from the turn save key.
            // ContinueClearGame makes the same pair of calls with the clear-data key.
            GameManager.GetInstance().InGame(true);
            GameManager.GetInstance().StartGame("SaveTurnData_ID");
            AdsManager.CheckPoint("home_play_click", string.Empty, string.Empty, string.Empty);
        }
        #endregion
        #region
        void MoreGame(MyButton myButton)
        {
            AndroidManager.ShowMoreGamesAds();
            AdsManager.CheckPoint("moregame_click","1",string.Empty,string.Empty);
        }
        #endregion

        void ContinueClearGame(MyButton my)
        {
            GameManager.GetInstance().InGame(true);
            GameManager.GetInstance().StartGame("SaveClearData_ID");
        }
        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="my"></param>
        void SignGame(MyButton my)
        {
            Sign_Panel sign = Sign_Panel.GetInstance();
            // The sign-in panel is activated before Open, in the same way as the shop and
            // achievement panels.
            sign.gameObject.SetActive(true);
            sign.Open(true, true);
        }
        /// <summary>
        /// 排行榜
        /// </summary>
        /// <param name="my"></param>
        void ShowLeaderboard(MyButton my)
        {
            LeaderboardManager.GetInstance().ShowLeaderboard();
        }

        void OpenAchievement(MyButton my)
        {
            Panel_Achievement achievement = Panel_Achievement.GetInstance();
            // Clearing StartClose drops any close hook left on the shared achievement panel.
            achievement.StartClose = null;
            achievement.gameObject.SetActive(true);
            achievement.Open(true, true);
        }
    }
}
