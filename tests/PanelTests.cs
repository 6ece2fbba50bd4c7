/*
 * Exercises the help panels, the all-clear reward panel and the diamond shop. The reward's
 * countdown, grant rules and daily limit are read through the watch button text, Utils.currentGold
 * and the values saved in ObscuredPrefs. WATCH is the path of the countdown text.
 */
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using TalroDor.BallX.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TalroDor.BallX.Tests
{
    public class PanelTests : SceneTest
    {
        private const string WATCH = "UI/Panel_AllClearReward/watchBtnText";

        [Fact]
        public void HelpShowsItsTextsAndClosingDarkensThePauseBackground()
        {
            // A frame passes before the texts are read.
            Panel_Help.GetInstance().Open(true, true);
            Scene.Wait(Scene.FRAME);
            Assert.Equal("HELP", Txt("UI/Panel_Help/m_title"));
            Assert.Equal("Drag to aim, let go to shoot the balls.", Txt("UI/Panel_Help/m_A_desc"));

            // Closing the help sets the pause panel's background to black at 0.9 alpha.
            Scene.Click("UI/Panel_Help/_closeButtonImg");
            Color bg = Panel_Pause.GetInstance()._bgImg.color;
            Assert.Equal(new float[] { 0, 0, 0, 0.9f }, new float[] { bg.r, bg.g, bg.b, bg.a });
        }

        [Fact]
        public void RewardCountsDownPausedByTheHelpAndGrantsOneAtTheEnd()
        {
            // The shop is opened and closed first, so the later grant can be checked in its gold
            // text.
            Scene.Click("UI/Panel_Open/_shopButtonImg");
            Scene.Click("UI/Panel_Shop/_closeButtonImg");
            Panel_AllClearReward.GetInstance().Show();
            // The countdown starts at 10, shown with two digits, and reads 09 after just over a
            // second.
            Assert.Equal("WATCH 10", Txt(WATCH));
            Scene.Wait(1.05f);
            Assert.Equal("WATCH 09", Txt(WATCH));

            // While the all-clear help is open, isShowVideo is true and the countdown holds;
            // closing the help clears it, and the remaining nine seconds run out within the
            // 9.05-second wait.
            Panel_AllClearHelp.GetInstance().Open(true, true);
            Assert.True(GameManager.GetInstance().isShowVideo);
            Scene.Wait(3);
            Assert.Equal("WATCH 09", Txt(WATCH));
            Scene.Click("UI/Panel_AllClearHelp/_closeButtonImg");
            Assert.False(GameManager.GetInstance().isShowVideo);

            Scene.Wait(9.05f);
            // When the countdown ends the panel closes and one gold is granted and shown in the
            // shop, the background and the shop effect.
            Assert.False(Obj("UI/Panel_AllClearReward").activeSelf);
            Assert.Equal(1, Utils.currentGold);
            Assert.Equal("X1", Txt("UI/Panel_Shop/_goldNum"));
            Assert.Equal("1", Txt("UI/Model_Background/goldNum"));
            Assert.Equal("diamond x1", Txt("UI/Model_ShopEffect/_item"));
            Assert.Equal(2, ObscuredPrefs.GetInt("Panel_AllClearReward_saveGetTimesID", 0));
        }

        [Fact]
        public void ClosingGrantsOneAndAWatchedVideoTwoOncePerOpening()
        {
            // Closing grants one gold and the countdown does not grant again; a watched video
            // grants two and closes the panel, while an unwatched one keeps it open without a
            // grant.
            Panel_AllClearReward.GetInstance().Show();
            Scene.Click("UI/Panel_AllClearReward/_closeButtonImg");
            Scene.Wait(11);
            Assert.Equal(1, Utils.currentGold);

            Panel_AllClearReward.GetInstance().Show();
            Scene.Click("UI/Panel_AllClearReward/watchBtn");
            Assert.False(Obj("UI/Panel_AllClearReward").activeSelf);
            Assert.Equal(3, Utils.currentGold);

            AdsManager.videoWatched = false;
            Panel_AllClearReward.GetInstance().Show();
            Scene.Click("UI/Panel_AllClearReward/watchBtn");
            Assert.True(Obj("UI/Panel_AllClearReward").activeSelf);
            Assert.Equal(3, Utils.currentGold);
        }

        [Fact]
        public void RewardOpensOnlyWhileTodaysGrantsRemain()
        {
            // The daily grants are used up under one culture and checked under another, so the
            // saved date must read back the same whatever the culture; a last time one day old
            // lets the panel open again.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            for (int i = 0; i < Utils.VALUE_ALLCLEAR_MAXTIME; i++)
            {
                Panel_AllClearReward.GetInstance().Show();
                Scene.Click("UI/Panel_AllClearReward/_closeButtonImg");
            }
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Panel_AllClearReward.GetInstance().Show();
            Assert.False(Obj("UI/Panel_AllClearReward").activeSelf);

            ObscuredPrefs.SetString("Panel_AllClearReward_saveLastTimeID", DateTime.Now.AddDays(-1).ToString(CultureInfo.InvariantCulture));
            Panel_AllClearReward.GetInstance().Show();
            Assert.True(Obj("UI/Panel_AllClearReward").activeSelf);
        }

        [Fact]
        public void DiamondShopShowsEveryPackAndTheGold()
        {
            // Each pack shows its diamond count, and the gold appears with a capital X.
            Utils.AddCoins(12);
            Obj("UI/Panel_DiamondShop").GetComponent<Panel_DiamondShop>().Open(true, true);

            Assert.Equal("x100", Txt("UI/Panel_DiamondShop/Diamond_1/_diamondNum"));
            Assert.Equal("x1200", Txt("UI/Panel_DiamondShop/Diamond_3/_diamondNum"));
            Assert.Equal("X12", Txt("UI/Panel_DiamondShop/_goldNum"));
        }
    }
}
