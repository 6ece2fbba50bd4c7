/*
 * Sets up the scene and runs the interstitial-ad idle timer. Awake fixes the frame rate, screen
 * scaling, object pool and the grid and logic components; Start initializes panels, achievements
 * and equipped items. StartGame clears the board, resets the grid, starts the logic with a save id
 * and replays the player on the next frame. Update counts unscaled time and shows an interstitial
 * after 60 seconds without input, video or unsettled game logic.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Tools;


namespace TalroDor.BallX
{
    public class GameManager : MonoBehaviour
    {
        private static GameManager _instance;
        public static GameManager GetInstance()
        {
            return _instance;
        }

        [SerializeField]
        private CanvasScaler _uiScaler;

        public bool isUseAllClear = true;
        public bool isUseBoss = true;
        public bool isUseLeaderboard = false;
        public bool isUseBanner = false;
        public bool isIpadPackage = false;
        public float sideDistance = 0;
        public bool isChannelPackage = false;
        public bool isShowLog;
        public bool isDebug;
        public bool isUseTriangle;
        public bool isUsePlayerMove;
        public bool isShowDiamondShop;
        public bool isShowAchievement;
        public bool isUseInterstitialAds;
        public bool isDeleteNoAds = false;
        public int isInitShootBalls = 0;
        public RectTransform UILayer;
        private Model_Grid _modelGrid;
        public Model_Grid ModelGrid
        {
            get { return _modelGrid; }
        }

        [HideInInspector]
        public LogicGame mLogic;
        [HideInInspector]
        public SpawnPool mPool;
        [HideInInspector]
        public float mDeadLine;

        public bool isShowVideo = false;
        public void InGame(bool isIn)
        {
            Model_Background.GetInstance().gameObject.SetActive(isIn);
            Panel_Open.GetInstance().gameObject.SetActive(!isIn);
        }

        public Vector2 designSize = new Vector2(720, 1280);
        bool _inited = false;
        bool loadFinishGame = false;
        public Text text;
        public float runTime = 0.0f;
        /// <summary>
        /// Idle seconds before an interstitial; runTime returns to 0 once this is reached, whether
        /// or not an ad is shown.
        /// </summary>
        private readonly float ShowAdsInterstitial = 60f;
        private void CheckShowAdsInterstitial()
        {
            // Unscaled time keeps the interval fixed when ItemManager changes Time.timeScale.
            runTime += Time.unscaledDeltaTime;
            if (runTime < ShowAdsInterstitial)
            {
                return;
            }
            if(GetInstance().isUseInterstitialAds)
            {
                AdsManager.ShowInterstitial();
            }

            runTime = 0;
        }

        void Update()
        {
        	// loadFinishGame becomes true in Start, so no timing happens before initialization.
        	if(!loadFinishGame){
		        return;
		    }

            // Each of these conditions resets the timer, so the 60 seconds only accumulate while
            // the game is stable, no video is showing and the pointer is up.
            if (!LogicGame.GetInstance().isStable)
            {
                runTime = 0;
            }
            if (isShowVideo)
            {
                runTime = 0;
            }
            if (InputManager.IsLeftMouseButtonDown || InputManager.IsLeftMouseButtonKeep)
            {
                runTime = 0;
            }
            CheckShowAdsInterstitial();
        }

        void Awake()
        {
        	loadFinishGame = false;
            isShowVideo = false;
            runTime = 0;
            AndroidManager.Create();
            SoundManager.GetInstance();
            Application.targetFrameRate = 60;
            Util.GetScreenSize(_uiScaler);
            Manager_Pool.GetInstance().name = "POOL";
            // Throws if the pool manager has no pool named "pool".
            mPool = PoolManager.Pools["pool"];
            _inited = false;
            _instance = this;
            _modelGrid = GetComponent<Model_Grid>();
            mLogic = GetComponent<LogicGame>();
            // Disables Unity logging globally, including the Debug.Log in AchievementManager.Add.
            UnityEngine.Debug.logger.logEnabled = false;
        }

        void Start()
        {
            loadFinishGame = true;
            LoadPanel.InitPanel(UILayer);
            LeaderboardManager.GetInstance();
            // Utils.Init runs before UpdateEquipItem, which reads Utils.currentBallType.
            Utils.Init();
            // Counters must be loaded before any code calls Add or Check.
            AchievementManager.GetInstance().Init();

            ItemManager.instance.UpdateEquipItem();
            AdsManager.NoAds();
            
        }

        public void RemoveAllBall()
        {
            Model_Background.GetInstance().RemoveAllBall();
            Model_Grid.instance.RemoveAllBlock();
        }
        /// <summary>
        /// Only sets the flag; nothing else happens here.
        /// </summary>
        public void InitGame()
        {
            if (!_inited)
            {
                _inited = true;
            }
        }
        
        public void StartGame(string SaveID)
        {
            RemoveAllBall();
            _modelGrid.InitData();
            mLogic.StartGame(_modelGrid, SaveID);
            // The coroutine defers ReplayGame until the end of this frame, after the grid and
            // logic have been set up.
            StartCoroutine(Restart());
        }

        IEnumerator Restart()
        {
            yield return new WaitForEndOfFrame();
            Model_PlayerController.GetInstance().ReplayGame();
        }
    }
}
