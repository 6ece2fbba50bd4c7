/*
 * Checks how the worn skin, set through Utils.currentBallType, or a tried-on one, set through
 * Utils.tryClothID, changes the bonuses in ItemManager, the time scale, the skin parts on the
 * player and the ball colour from ColorManager. RED, GREEN and BLUE are the ball colours the tests
 * expect for skins 1, 2 and 3.
 */
using TalroDor.BallX.Example;
using UnityEngine;
using Xunit;

namespace TalroDor.BallX.Tests
{
    public class ItemTests : SceneTest
    {
        private static readonly Color RED = new Color(1, 0, 0, 1);
        private static readonly Color GREEN = new Color(0, 1, 0, 1);
        private static readonly Color BLUE = new Color(0, 0, 1, 1);

        [Fact]
        public void EquippedSkinGivesItsBonusesAndShowsOnThePlayer()
        {
            ItemManager items = ItemManager.instance;
            // Before any skin is applied there is no bonus: default shoot delay, no extra start
            // balls and normal time scale.
            Assert.Equal(Utils.VALUE_SHOOT_DELAY, (float)items.shootDelay);
            Assert.Equal(0, (int)items.extraShootBallStartGame);
            Assert.Equal(1f, Time.timeScale);

            // Skin 2 gives two extra start balls and one each turn but keeps the shoot delay.
            Utils.currentBallType = 2;
            items.UpdateEquipItem();
            Assert.Equal(2, (int)items.extraShootBallStartGame);
            Assert.Equal(1, (int)items.extraShootBallEachTurn);
            Assert.Equal(Utils.VALUE_SHOOT_DELAY, (float)items.shootDelay);

            // Skin 3 speeds time to 1.2, gives one start ball and none per turn, and puts skin id
            // 3 on body and right arm.
            Utils.currentBallType = 3;
            items.UpdateEquipItem();
            Assert.Equal(1.2f, Time.timeScale, 4);
            Assert.Equal(1, (int)items.extraShootBallStartGame);
            Assert.Equal(0, (int)items.extraShootBallEachTurn);
            Assert.Equal(3, SkinBody.instance.skinID);
            Assert.Equal(3, SkinRightArm.instance.skinID);
            Assert.Equal(BLUE, SkinHandyBall.instance.color);

            // noAds has function item data priced at 1.99, while bomb has none.
            Assert.Equal(1.99f, items.GetFunctionItemData(ItemType.noAds).cost);
            Assert.Null(items.GetFunctionItemData(ItemType.bomb));
        }

        [Fact]
        public void TryOnDuringARoundGivesItsStartBallsAtOnce()
        {
            // The confirm button starts a round, so the try-on bonus of skin 2 goes straight into
            // the running game as two added balls, shown in the speech bubble and the remaining
            // count.
            Scene.Click("UI/Panel_Open/_confirmButtonImg");
            Model_TryOn.instance.hasTryOn = true;
            Utils.tryClothID = 2;
            ItemManager.instance.UpdateEquipItemTryOn();

            Assert.Equal(2, (int)LogicGame.GetInstance().mAddShootBallNum);
            Assert.Equal(0, (int)LogicGame.GetInstance().mShootExtraBallNum);
            Assert.Equal("+2 ball", Txt("UI/Model_Background/Model_SayBubble/_say"));
            Assert.Equal("x2", Txt("UI/Model_Background/Player/_remainBallNum"));
            Assert.Equal(2, SkinLeftArm.instance.skinID);
            Assert.Equal(GREEN, SkinHandyBall.instance.color);
        }

        [Fact]
        public void BallColourIsTheWornSkinsAndWhiteOutOfRange()
        {
            Utils.currentBallType = 1;
            Assert.Equal(RED, ColorManager.instance.ballColor);

            // With a try-on set, the colour follows tryClothID 2 rather than the worn skin 1.
            Model_TryOn.instance.hasTryOn = true;
            Utils.tryClothID = 2;
            Assert.Equal(GREEN, ColorManager.instance.ballColor);

            // A worn skin of 4 gives white even with the try-on still set, and so does a null
            // _ballList.
            Utils.currentBallType = 4;
            Assert.Equal(Color.white, ColorManager.instance.ballColor);

            Utils.currentBallType = 1;
            Host.Set(ColorManager.instance, "_ballList", null);
            Assert.Equal(Color.white, ColorManager.instance.ballColor);
        }
    }
}
