/*
 * Holds item definitions and turns the equipped or tried-on ball item into gameplay values: shot
 * delay, extra balls at game start and each turn, and Time.timeScale. Both update methods first
 * reset these values through CoreData, then apply each effect of list[id - 1] and finish by
 * refreshing every skin. Item id 0 means no item, so its effects are skipped. The try-on path
 * reads Utils.tryClothID and also pushes extra start balls into the running game.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace TalroDor.BallX
{
    public class ItemManager : MonoBehaviour
    {
        public static ItemManager instance;

        /// <summary>
        /// Indexed by item id minus one, e.g. ball type 3 uses list[2].
        /// </summary>
        public ItemProperty[] list;

        public Data_FunctionItem[] functionItemList;

        public string[] shopActivityList;
        public int allClearRewardNum = 3;
        public GiftProperty[] giftDataList;

        //道具效果
        public ObscuredFloat shootDelay;
        /// <summary>
        /// Both counts accumulate over an item's effects and are reset to 0 by CoreData.
        /// </summary>
        public ObscuredInt extraShootBallStartGame;
        public ObscuredInt extraShootBallEachTurn;
        /// <summary>
        /// Percentage speed bonus passed to ChangeTimeScale; 0 means base speed.
        /// </summary>
        public ObscuredFloat m_turnTimeScale = 0;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Restores base values so effects of a previously equipped item do not carry over.
        /// </summary>
        private void CoreData()
        {
            m_turnTimeScale = 0;
            ChangeTimeScale(m_turnTimeScale);
            //init
            Time.timeScale = Utils.VALUE_TIME_SCALE;
            shootDelay = Utils.VALUE_SHOOT_DELAY;
            extraShootBallStartGame = 0;
            extraShootBallEachTurn = 0;
        }

        public Data_FunctionItem GetFunctionItemData(ItemType type)
        {
            Data_FunctionItem data;
            // Searching from the end means the last entry wins if two share a type; null when none
            // matches.
            for (int i = functionItemList.Length - 1; i >= 0; i--)
            {
                data = functionItemList[i];
                if (data.type == type)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// The value is a percentage added to the base speed, e.g. 20 gives 1.2 × VALUE_TIME_SCALE
        /// and 0 gives the base.
        /// </summary>
        public void ChangeTimeScale(float equipItemPropertyValue)
        {
            Time.timeScale = Utils.VALUE_TIME_SCALE * (1 + 0.01f * equipItemPropertyValue);
        }

        public void InitData()
        {
            CoreData();
            UpdatePlayerSkin();
        }

        public void UpdateEquipItem()
        {
            // Stored ball type; only values above 0 apply effects.
            ObscuredInt clothID = Utils.currentBallType;
            CoreData();
            if (clothID > 0)
            {
                clothID -= 1;
                ItemProperty itemProperty = list[clothID];
                for (int i = 0; i < itemProperty.effectList.Length; i++)
                {
                    ItemEffectProperty effectProperty = itemProperty.effectList[i];
                    switch (effectProperty.type)
                    {
                        case ItemEffectType.shoot_rate:
                            // Reduces the delay by a percentage: a value of 25 gives 0.75 of the
                            // base delay and 100 gives 0.
                            shootDelay = Utils.VALUE_SHOOT_DELAY * (1f - 0.01f * effectProperty.value);
                            break;
                        case ItemEffectType.extra_balls_game_star:
                            extraShootBallStartGame += effectProperty.value;
                            break;
                        case ItemEffectType.extra_balls_each_turn:
                            extraShootBallEachTurn += effectProperty.value;
                            break;
                        case ItemEffectType.add_speed:
                            // Replaces rather than adds, so the last add_speed effect of an item
                            // decides the speed.
                            m_turnTimeScale = effectProperty.value;
                            ChangeTimeScale(m_turnTimeScale);
                            break;
                    }
                }
            }
            UpdatePlayerSkin();
        }

        public void UpdateEquipItemTryOn()
        {
            // Try-on ids use the same one-based numbering, so 0 or less applies no effects.
            int clothID = Utils.tryClothID - 1;
            CoreData();
            if (clothID >= 0)
            {
                ItemProperty itemProperty = list[clothID];
                for (int i = 0; i < itemProperty.effectList.Length; i++)
                {
                    ItemEffectProperty effectProperty = itemProperty.effectList[i];
                    switch (effectProperty.type)
                    {
                        case ItemEffectType.shoot_rate:
                            shootDelay = Utils.VALUE_SHOOT_DELAY * (1f - 0.01f * effectProperty.value);
                            break;
                        case ItemEffectType.extra_balls_game_star:
                            extraShootBallStartGame += effectProperty.value;
                            // Besides recording the bonus, the try-on path adds the effect's balls
                            // to the running game and shows a tip with the total, e.g. value 2
                            // adds 2 balls and shows 2.
                            if (extraShootBallStartGame > 0)
                            {
                                LogicGame.GetInstance().AddExtraShootBall(effectProperty.value);
                                Model_SayBubble.ShowTip(SayType.ball, extraShootBallStartGame);
                                // The remaining-ball display is only refreshed while the game
                                // logic is stable.
                                if (LogicGame.GetInstance().isStable)
                                {
                                    Model_PlayerController.GetInstance().UpdateRemainBallNum(LogicGame.GetInstance().mShootExtraBallNum + extraShootBallStartGame);
                                }
                            }
                            break;
                        case ItemEffectType.extra_balls_each_turn:
                            extraShootBallEachTurn += effectProperty.value;
                            break;
                        case ItemEffectType.add_speed:
                            m_turnTimeScale = effectProperty.value;
                            ChangeTimeScale(m_turnTimeScale);
                            break;
                    }
                }
            }
            UpdatePlayerSkin();
        }

        /// <summary>
        /// Every skin singleton and Model_Grid.instance must exist before this runs.
        /// </summary>
        public void UpdatePlayerSkin()
        {
            SkinBody.instance.UpdateSkin();
            SkinBody.instance.BodyChange();
            SkinLeftArm.instance.UpdateSkin();
            SkinRightArm.instance.UpdateSkin();
            SkinHandyBall.instance.UpdateColor();
            Model_Grid.instance.UpdateSkin();
        }





    }
}
