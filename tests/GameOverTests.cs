/*
 * Opens the game-over panel through Panel_Fail and checks what it shows and triggers: the score
 * texts, leaderboard and interstitial calls counted in console output, the PlayTimes counter, the
 * panel order under UI, and the replay, shop, no-ads and share buttons. Reopen closes and reopens
 * the panel with the same value as both scores, so a test can play several games in a row.
 */
using TalroDor.BallX.Example;
using UnityEngine;
using Xunit;

namespace TalroDor.BallX.Tests
{
    public class GameOverTests : SceneTest
    {
        private static void Reopen(int score)
        {
            Panel_Fail.GetInstance().ClosePanel(null);
            Panel_Fail.GetInstance().OpenPanel(score, score);
        }

        [Fact]
        public void GameOverShowsTheScoresAndCountsTheGame()
        {
            // A round is started first so the test can see that opening the panel stops it and
            // hides the remove-row button.
            GameManager.GetInstance().StartGame("SaveTurnData_ID");
            Panel_Fail.GetInstance().OpenPanel(12, 34);

            Assert.Equal("12", Txt("UI/Panel_GameOver/_currentTxt"));
            Assert.Equal("34", Txt("UI/Panel_GameOver/_bestTxt"));
            // Console output is counted, so each of these calls is expected to print one matching
            // line per use.
            Assert.Equal(1, Count("[LeaderboardManager] UpdateScore 12"));
            Assert.Equal(1, Count("ShowInterstitial"));
            Assert.Equal(1, PlayerPrefs.GetInt("PlayTimes"));
            Assert.Equal(1, AchievementManager.GetInstance().Check(AchievementType._playTimes));
            Assert.False(LogicGame.GetInstance().isPlaying);
            Assert.False(Obj("UI/Model_Background/Model_RemoveRowBtn").activeSelf);
            // The panel must be the last child of UI with its background directly beneath it,
            // since later siblings draw on top.
            Transform ui = Obj("UI").transform;
            Assert.Equal("Panel_BG", ui.GetChild(ui.childCount - 2).name);
            Assert.Equal("Panel_GameOver", ui.GetChild(ui.childCount - 1).name);
        }

        [Fact]
        public void PlayCounterWrapsAndTheRatePromptTakesTheInterstitialsPlace()
        {
            // The saved count wraps from 999 to 0 on the first game and reads 1 after the third,
            // while the achievement counter still counts all three games.
            PlayerPrefs.SetInt("PlayTimes", 999);
            Panel_Fail.GetInstance().OpenPanel(1, 1);
            Assert.Equal(0, PlayerPrefs.GetInt("PlayTimes"));

            Reopen(2);
            Reopen(3);

            // Only two of the three games show an interstitial; on the other one the rate prompt
            // is shown in its place.
            Assert.Equal(2, Count("ShowInterstitial"));
            Assert.Equal(1, PlayerPrefs.GetInt("PlayTimes"));
            Assert.Equal("Enjoying the game? Please rate us!", Txt("UI/Panel_Tip/_tip"));
            Assert.Equal(3, AchievementManager.GetInstance().Check(AchievementType._playTimes));
        }

        [Fact]
        public void ReplayStartsANewRoundAFifthOfASecondLater()
        {
            // Replay hides the panel at once, but the new round from SaveTurnData_ID begins only
            // after 0.2 seconds.
            Panel_Fail.GetInstance().OpenPanel(5, 5);
            Scene.Click("UI/Panel_GameOver/_replayButtonImg");

            Assert.False(Obj("UI/Panel_GameOver").activeSelf);
            Assert.False(LogicGame.GetInstance().isPlaying);
            Scene.Wait(0.2f);
            Assert.True(LogicGame.GetInstance().isPlaying);
            Assert.Equal("SaveTurnData_ID", LogicGame.GetInstance().saveID);
        }

        [Fact]
        public void ShopFromGameOverPutsThePanelBackUnderItOnce()
        {
            // After the shop closes, background, game-over panel and shop must be the last three
            // children of UI in that order, and StartClose must be cleared so the return happens
            // only once.
            Panel_Fail.GetInstance().OpenPanel(5, 5);
            Scene.Click("UI/Panel_GameOver/_shopBtnImg");
            Scene.Click("UI/Panel_Shop/_closeButtonImg");

            Transform ui = Obj("UI").transform;
            Assert.Equal("Panel_BG", ui.GetChild(ui.childCount - 3).name);
            Assert.Equal("Panel_GameOver", ui.GetChild(ui.childCount - 2).name);
            Assert.Equal("Panel_Shop", ui.GetChild(ui.childCount - 1).name);
            Assert.Null(Panel_Shop.GetInstance().StartClose);
        }

        [Fact]
        public void NoAdsIsBoughtOnlyWhenPaid()
        {
            // With purchasesSucceed false the purchase prints an unpaid line and changes nothing;
            // once it is true, no-ads is set, the button is hidden and stays hidden when the panel
            // reopens.
            Panel_Fail.GetInstance().OpenPanel(5, 5);
            Assert.Equal("$1.99", Txt("UI/Panel_GameOver/_noAdsCostTxt"));

            Scene.Click("UI/Panel_GameOver/_noAdsButtonImg");
            Assert.Equal(1, Count("UseRMBBuy noads -> unpaid"));
            Assert.True(Obj("UI/Panel_GameOver/_noAdsButtonGO").activeSelf);
            Assert.False(Utils.CheckISNoAds());

            AdsManager.purchasesSucceed = true;
            Scene.Click("UI/Panel_GameOver/_noAdsButtonImg");
            Assert.True(Utils.CheckISNoAds());
            Assert.False(Obj("UI/Panel_GameOver/_noAdsButtonGO").activeSelf);
            Assert.Equal("noAds x1", Txt("UI/Model_ShopEffect/_item"));

            Reopen(6);
            Assert.False(Obj("UI/Panel_GameOver/_noAdsButtonGO").activeSelf);
        }

        [Fact]
        public void ShareNeedsTheInternet()
        {
            // The base class starts with no network, so the first share only shows a tip; once
            // local network is reachable the share is logged once.
            Panel_Fail.GetInstance().OpenPanel(5, 5);
            Scene.Click("UI/Panel_GameOver/_shareButtonImg");
            Assert.Equal("Please check your internet connection", Txt("UI/Panel_Tip/_tip"));
            Assert.Equal(0, Count("[LeaderboardManager] Share"));

            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Scene.Click("UI/Panel_GameOver/_shareButtonImg");
            Assert.Equal(1, Count("[LeaderboardManager] Share"));
        }
    }
}
