/*
 * Game-over panel. OpenPanel fills the best and current scores, sends the score to the
 * leaderboard, asks Rate whether a rate prompt is due and opens the panel; without a prompt it may
 * show an interstitial and advances a play counter. Opening ends the game logic and brings the
 * background and panel to the front, while each enable refreshes the no-ads button. InitData wires
 * the replay, more-games, shop, share, leaderboard and no-ads buttons. Replay ends the game,
 * closes the panel and restarts from the turn save after 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using TalroDor.BallX;
using MyClassLibrary;

/***************************************
*描述：失败面板
***************************************/
namespace TalroDor.BallX
{
    public class Panel_Fail : PanelCore
    {

        private static Panel_Fail instance;

        [SerializeField]
        private Image _shopBtnImg;

        [SerializeField]
        private Image _replayButtonImg;
        [SerializeField]
        private Image _moreButtonImg;

        [SerializeField]
        private Image _leaderboardButtonImg;
        [SerializeField]
        private Image _shareButtonImg;

        [SerializeField]
        private GameObject _noAdsButtonGO;
        [SerializeField]
        private Image _noAdsButtonImg;
        [SerializeField]
        private Text _noAdsCostTxt;

        [SerializeField]
        private Text _bestTxt;
        [SerializeField]
        private Text _currentTxt;

        private bool _showRateUS;

        public static Panel_Fail GetInstance()
        {
            //如果实例不存在
            if (instance == null)
            {
                // Looks up the child named "Panel_GameOver", which is also the prefab name, rather
                // than "Panel_Fail".
                Transform itemTrans = GameObject.Find("UI").transform.Find("Panel_GameOver");
                if (itemTrans == null)
                {
                    instance = Instantiate<Panel_Fail>(Resources.Load<Panel_Fail>("panel/Panel_GameOver"));
                }
                else
                {
                    instance = itemTrans.GetComponent<Panel_Fail>();
                }
            }
            //返回实例
            return instance;
        }

        void Awake()
        {
            InitData();
        }

        public override void InitData()
        {
            base.InitData();

            ActiveButton(_replayButtonImg).click = ReplayGame;
            ActiveButton(_moreButtonImg).click = MoreGame;
            ActiveButton(_shopBtnImg).click = OpenShop;
            ActiveButton(_shareButtonImg).click = OpenShare;
            ActiveButton(_leaderboardButtonImg).click = OpenLeaderboard;
            ActiveButton(_noAdsButtonImg).click = NoAds;
            

            // The four-button layout spaces buttons 180 apart, from -270 to 270. The three-button
            // layout centres the shop button, with share and replay 200 to either side.
            _leaderboardButtonImg.gameObject.SetActive(false);
			_noAdsCostTxt.gameObject.SetActive(true);
            if (_leaderboardButtonImg.gameObject.activeSelf)
            {
                _leaderboardButtonImg.transform.localPosition = new Vector3(-270f, 0, 0);
                _shareButtonImg.transform.localPosition = new Vector3(-90f, 0, 0);
                _shopBtnImg.transform.localPosition = new Vector3(90f, 0, 0);
                _replayButtonImg.transform.localPosition = new Vector3(270f, 0, 0);
            }
            else
            {
                _shareButtonImg.transform.localPosition = new Vector3(-200f, 0, 0);
                _shopBtnImg.transform.localPosition = new Vector3(0, 0, 0);
                _replayButtonImg.transform.localPosition = new Vector3(200f, 0, 0);
            }

            Data_FunctionItem _data = ItemManager.instance.GetFunctionItemData(ItemType.noAds);
            // Price label taken from the noAds item data and prefixed with a dollar sign.
            _noAdsCostTxt.text = "$"+_data.cost;

        }
        

        public void UpdateNoAds()
        {
            if(Utils.CheckISNoAds())
					{
						_noAdsButtonGO.SetActive(false);
					}
					else
					{
						_noAdsButtonGO.SetActive(true);
					}
        }
				
        void OnEnable()
        {
            // Runs on each enable, so a no-ads purchase made elsewhere hides the button here too.
            UpdateNoAds();

            // Achievement progress is touched only when achievements are enabled.
            if (GameManager.GetInstance().isShowAchievement)
            {
                AchievementManager.GetInstance().Add(AchievementType._playTimes, 0);
                AchievementManager.GetInstance().DeleteOne();
            }
        }

        void NoAds(MyButton myButton)
        {
            // The purchase callback stores no-ads, hides the button at once and plays the shop
            // effect.
            AdsManager.UseRMBBuy(Utils.NOADS_PRODUCT_ID,delegate(string productID)
            {
                Utils.SetNoAds();
                _noAdsButtonGO.SetActive(false);
                Model_ShopEffect.GetInstance().Show(ItemType.noAds, 1);
            });
        }

        void OpenShop(MyButton myButton)
        {
            Panel_Shop _shop = Panel_Shop.GetInstance();

            // When the shop closes, this restores the background and moves this panel, then the
            // shop, to the end of the sibling order, leaving the shop on top. The hook clears
            // itself so it runs once.
            _shop.StartClose = delegate
            {
                Panel_BG.Show();

                rectTrans.SetAsLastSibling();
                _shop.rectTrans.SetAsLastSibling();
                _shop.StartClose = null;
            };

            _shop.gameObject.SetActive(true);
            _shop.Open(true, true);
        }

        void ReplayGame(MyButton myButton)
        {
            LogicGame.GetInstance().GameOver();

            ClosePanel(null);
            // ContinueGame is invoked by name after 0.2 seconds, so renaming that method breaks
            // replay without a compile error.
            Invoke("ContinueGame", 0.2f);
        }
        void ContinueGame()
        {
            // Starts from the turn save key, the same one Panel_Open uses for a new game.
            GameManager.GetInstance().StartGame("SaveTurnData_ID");
        }

        void MoreGame(MyButton myButton)
        {
            AndroidManager.ShowMoreGamesAds();
            AdsManager.CheckPoint("moregame_click", "2", string.Empty, string.Empty);
        }
        /// <summary>
        /// 结束游戏
        /// </summary>
        public void OpenPanel(int currentScore,int bestScore)
        {
            //成绩显示
            _bestTxt.text = ""+bestScore;
            _currentTxt.text = "" + currentScore;

            LeaderboardManager.GetInstance().UpdateScore(currentScore);

            // The rate check runs before opening. When a rate prompt is due, the ad and the play
            // counter below are skipped.
            _showRateUS = Rate.instance.CheckOut();
            Open(true, true);
            Model_RemoveRowBtn.instance.Hide(true);
            if (_showRateUS==false)
            {
                // The counter is stored under "PlayTimes" and wraps at 1000: a stored 999 becomes
                // 1000 and is saved as 0.
                int playTimes = PlayerPrefs.GetInt("PlayTimes");

                playTimes++;

                if (playTimes < int.MaxValue)
                {
                    // With interstitials enabled, one is shown on every game over that has no rate
                    // prompt.
                    if (GameManager.GetInstance().isUseInterstitialAds)
                    {
                        AdsManager.ShowInterstitial();
                    }
                    

                    if (playTimes >= 1000)
                    {
                        playTimes = 0;
                    }

                    PlayerPrefs.SetInt("PlayTimes", playTimes);
                }
                else
                {
                    PlayerPrefs.SetInt("PlayTimes", 0);
                }
                PlayerPrefs.Save();
            }

        }

        /// <summary>
        /// 按支付ID添加钻石
        /// </summary>
        /// <param name="payID"></param>
        void AddGold(string payID)
        {
            // Pays only the first entry whose id equals payID and updates the gold labels and
            // tips; an unknown id does nothing.
            diamondDetail[] _list = DataShop.instance.diamondDetailList;
            for (int i = 0; i < _list.Length; i++)
            {
                if (_list[i].id == payID)
                {
                    int gold = _list[i].getDiamond;

                    Utils.AddCoins(gold);

                    Model_Background.GetInstance().goldNum.text = Utils.currentGold + string.Empty;
                    Panel_Shop.GetInstance().UpdateGold();

                    Model_SayBubble.ShowTip(SayType.gold, gold);

                    Panel_TipDiamond.Tip(gold);
                    break;
                }
            }
        }
        #region
        protected override void OnOpen()
        {

            // Opening ends the game logic, shows the rate button and brings the background and
            // this panel to the front.
            LogicGame.GetInstance().GameOver();
            Rate.instance.ShowBtn();
            if (GameManager.GetInstance().isUseBanner)
            {
            }

            Panel_BG.Show();
            transform.SetAsLastSibling();
        }
        //------分享游戏-------
        void OpenShare(MyButton my)
        {
            // Sharing needs a network; without one a tip appears and nothing is shared.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Panel_Tip.Tip("CheckInternet");
                return;
            }
            LeaderboardManager.GetInstance().Share();
        }
        void OpenLeaderboard(MyButton my)
        {
            LeaderboardManager.GetInstance().ShowLeaderboard();
        }


        //------关闭事件
        protected override void OnClose()
        {

            if (GameManager.GetInstance().isUseBanner)
            {
            }
        }
        #endregion
    }
}
