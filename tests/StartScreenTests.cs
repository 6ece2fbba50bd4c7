/*
 * Checks the start screen after a build: saved values and skin bonuses loaded, texts and sound,
 * the two buttons that start a round, the buttons that open panels or print calls, and the
 * interstitial shown after a minute without input. Restart rebuilds the scene but keeps the save,
 * so values written before it act as an earlier session.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using PathologicalGames;
using TalroDor.BallX.Example;
using UnityEngine;
using Xunit;

namespace TalroDor.BallX.Tests
{
    public class StartScreenTests : SceneTest
    {
        [Fact]
        public void StartShowsTheStartScreenWithSavedStateAndSkinBonuses()
        {
            // Skin 1 saved as worn shortens the shoot delay to 0.8 of the default once loaded.
            ObscuredPrefs.SetInt("BallType", 1);
            ObscuredPrefs.SetInt("Gold", 40);
            Restart();

            // The build creates the "pool" pool, a single sound child playing Music unmuted and
            // five achievement slots, and shows the achievement button but not the leaderboard
            // one.
            Assert.NotNull(PoolManager.Pools["pool"]);
            Assert.Equal(40, Utils.currentGold);
            Assert.Equal(Utils.VALUE_SHOOT_DELAY * 0.8f, (float)ItemManager.instance.shootDelay, 4);
            Assert.Equal("PLAY", Txt("UI/Panel_Open/m_playText"));
            Assert.Equal("v " + Application.version, Txt("UI/Panel_Open/_version"));
            Assert.True(SoundManager.GetInstance().FindSound("Music"));
            Assert.Equal(1, SoundManager.GetInstance().transform.childCount);
            Assert.False(SoundManager.GetInstance().mute);
            Assert.Equal(5, Utils.achievementList.Length);
            Assert.True(Obj("UI/Panel_Open/_achievementButtonImg").activeSelf);
            Assert.False(Obj("UI/Panel_Open/_leaderboardButtonImg").activeSelf);
        }

        [Theory]
        [InlineData("_confirmButtonImg", "SaveTurnData_ID")]
        [InlineData("_LoadButtonImg", "SaveClearData_ID")]
        public void PlayAndContinueStartARoundFromTheirSave(string button, string saveID)
        {
            // Both buttons start a round from their own save, and the extra start balls set before
            // the click appear in the remaining count.
            ItemManager.instance.extraShootBallStartGame = 2;
            Scene.Click("UI/Panel_Open/" + button);

            Assert.False(Obj("UI/Panel_Open").activeSelf);
            Assert.True(Obj("UI/Model_Background").activeSelf);
            Assert.True(LogicGame.GetInstance().isPlaying);
            Assert.Equal(saveID, LogicGame.GetInstance().saveID);
            Assert.Equal("x2", Txt("UI/Model_Background/Player/_remainBallNum"));
        }

        [Fact]
        public void SoundToggleIsSavedShownAndCounted()
        {
            // Muting switches the icons, mutes the audio source, shows a tip and counts one sound
            // toggle; the mute survives Restart, and unmuting saves 0 under Panel_Open.muteID.
            Scene.Click("UI/Panel_Open/_muteButtonImg");

            Assert.True(Obj("UI/Panel_Open/_muteGo").activeSelf);
            Assert.False(Obj("UI/Panel_Open/_soundGo").activeSelf);
            Assert.True(SoundManager.GetInstance().mute);
            Assert.True(SoundManager.GetInstance().transform.GetChild(0).GetComponent<AudioSource>().mute);
            Assert.Equal("Sound off", Txt("UI/Panel_Tip/_tip"));
            Assert.Equal(1, AchievementManager.GetInstance().Check(AchievementType._soundNums));

            Restart();
            Assert.True(SoundManager.GetInstance().mute);
            Assert.True(Obj("UI/Panel_Open/_muteGo").activeSelf);

            Scene.Click("UI/Panel_Open/_muteButtonImg");
            Assert.False(SoundManager.GetInstance().mute);
            Assert.Equal(0, PlayerPrefs.GetInt(Panel_Open.muteID));
        }

        [Fact]
        public void ShopOpensWithTheGoldAndCloses()
        {
            // Seven gold added before opening must appear as X7 in the shop.
            Utils.AddCoins(7);
            Scene.Click("UI/Panel_Open/_shopButtonImg");
            Assert.True(Obj("UI/Panel_Shop").activeSelf);
            Assert.Equal("X7", Txt("UI/Panel_Shop/_goldNum"));

            Scene.Click("UI/Panel_Shop/_closeButtonImg");
            Assert.False(Obj("UI/Panel_Shop").activeSelf);
        }

        [Fact]
        public void MoreGamesSignInAndAchievementButtonsReachTheirTargets()
        {
            // More games prints one line, while sign-in and achievements open their panels.
            Scene.Click("UI/Panel_Open/_moreButtonImg");
            Scene.Click("UI/Panel_Open/_signButtonImg");
            Scene.Click("UI/Panel_Open/_achievementButtonImg");

            Assert.Equal(1, Count("[AndroidManager] ShowMoreGamesAds"));
            Assert.True(Obj("UI/Sign_Panel").activeSelf);
            Assert.True(Obj("UI/Panel_Achievement").activeSelf);
        }

        [Fact]
        public void InterstitialComesAfterAMinuteWithNoInput()
        {
            // The click restarts the idle time, so the two 59-second waits around it bring
            // nothing; no interstitial comes while isStable is false, and once it is true 61
            // seconds bring exactly one.
            Scene.Wait(59);
            Scene.Click("UI/Panel_Open/_signButtonImg");
            Scene.Wait(59);
            Assert.Equal(0, Count("ShowInterstitial"));

            LogicGame.GetInstance().isStable = false;
            Scene.Wait(61);
            Assert.Equal(0, Count("ShowInterstitial"));

            LogicGame.GetInstance().isStable = true;
            Scene.Wait(61);
            Assert.Equal(1, Count("ShowInterstitial"));
        }
    }
}
