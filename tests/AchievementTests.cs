/*
 * Drives the achievement manager through Add, Check, Init, DeleteOne, PlayDate and
 * IsBossDifference in a freshly built scene. It checks the counters saved in ObscuredPrefs, the
 * state of the cells under UI/Panel_Achievement and the shared Utils.achievementList. Cells are
 * found by path and index, so the tests rely on the scene naming them Achievement_1 to
 * Achievement_4. The base class clears PlayerPrefs and rebuilds the scene before each test, so
 * every test starts from an empty save.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using TalroDor.BallX.Example;
using UnityEngine;
using Xunit;

namespace TalroDor.BallX.Tests
{
    public class AchievementTests : SceneTest
    {
        /// <summary>
        /// Read from GetInstance on every access rather than cached, so it always follows the
        /// instance of the scene rebuilt for the current test.
        /// </summary>
        private static AchievementManager _manager
        {
            get { return AchievementManager.GetInstance(); }
        }

        private static Model_AchievementCell Cell(int index)
        {
            return Obj("UI/Panel_Achievement/Achievement_" + index).GetComponent<Model_AchievementCell>();
        }

        [Fact]
        public void AddSavesTheCounterAndFinishesCellsAtTheirTarget()
        {
            // Passing 0 as the amount still raises the counter by one, as the saved SoundNums
            // value of 1 shows, while the 40 passed for _ballNums is stored as given.
            _manager.Add(AchievementType._soundNums, 0);
            _manager.Add(AchievementType._ballNums, 40);

            Assert.Equal(1, ObscuredPrefs.GetInt("SoundNums", 0));
            Assert.Equal(40, ObscuredPrefs.GetInt("BallNums", 0));
            Assert.Equal(40, _manager.Check(AchievementType._ballNums));
            // Reaching the target finishes cell 1 and writes "finish" into the first slot of
            // Utils.achievementList, and that finish is also counted once under _finishAll.
            Assert.True(Cell(1).isFinish);
            Assert.Equal("finish", Utils.achievementList[0]);
            Assert.Equal(1, _manager.Check(AchievementType._finishAll));
        }

        [Fact]
        public void HiddenAchievementsAreRevealedByTheirCounters()
        {
            // The boss cell stays hidden after two boss counts and is revealed on the third.
            _manager.Add(AchievementType._bossNums, 0);
            _manager.Add(AchievementType._bossNums, 0);
            Assert.True(Cell(3).isHide);
            _manager.Add(AchievementType._bossNums, 0);
            Assert.False(Cell(3).isHide);

            // No cell is checked for _killRowsNums_Single; its hidden state is the saved flag,
            // which still reads hidden after one count and cleared after two.
            _manager.Add(AchievementType._killRowsNums_Single, 0);
            Assert.True(ObscuredPrefs.GetBool("_killRowsNums_Single_Hide", true));
            _manager.Add(AchievementType._killRowsNums_Single, 0);
            Assert.False(ObscuredPrefs.GetBool("_killRowsNums_Single_Hide", true));

            // A single video count clears the saved _lookVideo_Hide flag.
            _manager.Add(AchievementType._lookVideo_Single, 0);
            Assert.False(ObscuredPrefs.GetBool("_lookVideo_Hide", true));

            // A cell is built by hand, kept inactive, filled by Host.Fill and added to the
            // manager's list so Open can be set; with Open = 2 and a target of 5 it is revealed on
            // the second try count but not finished.
            GameObject go = new GameObject("Tries");
            go.SetActive(false);
            Model_AchievementCell tries = go.AddComponent<Model_AchievementCell>();
            Host.Fill(go);
            tries._reward = new Reward { _achievementType = AchievementType._tryNums, _achievementNums = 5 };
            tries.isHide = true;
            tries.Open = 2;
            _manager._achievementList.Add(tries);
            _manager.Add(AchievementType._tryNums, 0);
            Assert.True(tries.isHide);
            _manager.Add(AchievementType._tryNums, 0);
            Assert.False(tries.isHide);
            Assert.False(tries.isFinish);
        }

        [Fact]
        public void CheckFinishesCellsWithoutCountingThemInFinishAll()
        {
            // Init reads the saved PlayTimes value of 3 and finishes cell 2, but a finish found
            // this way is not added to _finishAll, unlike one reached through Add.
            ObscuredPrefs.SetInt("PlayTimes", 3);
            _manager.Init();

            Assert.Equal(3, _manager.Check(AchievementType._playTimes));
            Assert.True(Cell(2).isFinish);
            Assert.Equal(0, _manager.Check(AchievementType._finishAll));
        }

        [Fact]
        public void DeleteOneResetsOnlyThePerGameCounters()
        {
            // State is built up first, including boss id 4, so the test can show what DeleteOne
            // resets and what it keeps.
            _manager.Add(AchievementType._bossNums, 0);
            _manager.Add(AchievementType._turn, 0);
            _manager.Add(AchievementType._soundNums, 0);
            _manager.IsBossDifference(4);

            _manager.DeleteOne();

            // _bossNums drops to 0 while _turn and _soundNums keep their 1.
            Assert.Equal(0, _manager.Check(AchievementType._bossNums));
            Assert.Equal(1, _manager.Check(AchievementType._turn));
            Assert.Equal(1, _manager.Check(AchievementType._soundNums));
            // Id 4 was already recorded before the reset, so this true shows DeleteOne also clears
            // the remembered boss ids.
            Assert.True(_manager.IsBossDifference(4));
        }

        [Fact]
        public void PlayDateIsTrueOnceADayAndBossIdsAreRemembered()
        {
            // PlayDate is true on the first call of the day and false on a second call the same
            // day.
            Assert.True(_manager.PlayDate());
            Assert.False(_manager.PlayDate());

            // An unseen id returns true and a repeat returns false; each new id is appended to
            // BOSSID followed by a bar, giving "9|3|" for ids 9 then 3.
            Assert.True(_manager.IsBossDifference(9));
            Assert.False(_manager.IsBossDifference(9));
            Assert.True(_manager.IsBossDifference(3));
            Assert.Equal("9|3|", ObscuredPrefs.GetString("BOSSID", string.Empty));
        }

        [Fact]
        public void PanelShowsProgressAndClaimingGrantsTheReward()
        {
            // Muting counts one sound toggle, which completes cell 1, and three play counts are
            // added before the panel opens so it shows them.
            Scene.Click("UI/Panel_Open/_muteButtonImg");
            for (int i = 0; i < 3; i++)
            {
                _manager.Add(AchievementType._playTimes, 0);
            }
            Scene.Click("UI/Panel_Open/_achievementButtonImg");

            // Cell 1 shows 100% with its bar at full x scale, cell 4 shows 2%, and the still
            // hidden cell 3 shows question marks in place of its description.
            Assert.Equal("100%", Txt("UI/Panel_Achievement/Achievement_1/_percentageText"));
            Assert.Equal(1f, Obj("UI/Panel_Achievement/Achievement_1/_bar").transform.localScale.x);
            Assert.Contains("Silence", Txt("UI/Panel_Achievement/Achievement_1/_desc"));
            Assert.Equal("2%", Txt("UI/Panel_Achievement/Achievement_4/_percentageText"));
            Assert.Equal("??????", Txt("UI/Panel_Achievement/Achievement_3/_desc"));
            Assert.True(Obj("UI/Panel_Achievement/Achievement_1/_receive").activeSelf);
            Assert.True(Obj("UI/Panel_Achievement/Achievement_4/_percentage").activeSelf);

            // Claiming cells 1 and 2 sets the first achievementList slot to "receive", swaps the
            // receive button for the received mark and grants 5 gold and 1 bomb between them; the
            // shop effect shows the bomb.
            Scene.Click("UI/Panel_Achievement/Achievement_1/_receive");
            Scene.Click("UI/Panel_Achievement/Achievement_2/_receive");

            Assert.Equal("receive", Utils.achievementList[0]);
            Assert.True(Obj("UI/Panel_Achievement/Achievement_1/_received").activeSelf);
            Assert.False(Obj("UI/Panel_Achievement/Achievement_1/_receive").activeSelf);
            Assert.Equal(5, Utils.currentGold);
            Assert.Equal(1, Utils.currentBomb);
            Assert.Equal("bomb x1", Txt("UI/Model_ShopEffect/_item"));
        }
    }
}
