// The start: a console program that plays the Unity host's part. It builds what the game's scene
// holds, runs its frames and takes typed lines: "click PATH" and "wait SECONDS".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX.Example
{
    /// <summary>
    /// Stands in for the scene and the engine loop: Build creates and wakes the objects, Wait
    /// advances frames, Click and Find reach objects by slash path, and Show prints the visible UI.
    /// </summary>
    public static class Scene
    {
        //一帧，游戏跑 60 帧每秒
        public const float FRAME = 1f / 60;

        /// <summary>
        /// An object under parent (a root is built inactive) with the components, their prefab
        /// fields filled.
        /// </summary>
        static GameObject Make(string name, Transform parent, params Type[] components)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            // A root is made inactive before any component is added, so no Awake runs until Build
            // activates the roots in its chosen order; children stay active themselves and wake
            // with their root.
            if (parent == null)
            {
                go.SetActive(false);
            }
            foreach (Type type in components)
            {
                go.AddComponent(type);
            }
            // Filled after every component is added, so each one gets its prefab fields.
            Host.Fill(go);
            return go;
        }

        static ItemEffectProperty Effect(ItemEffectType type, int value)
        {
            return new ItemEffectProperty { type = type, value = value };
        }

        /// <summary>
        /// What the scene holds, with its inspector data; the roots are then activated in scene
        /// order and the first frame runs.
        /// </summary>
        public static void Build()
        {
            // UI has no components of its own; its transform becomes the UI layer handed to
            // GameManager.
            GameObject ui = Make("UI", null);
            GameObject game = Make("GameManager", null, typeof(Model_Grid), typeof(LogicGame));
            // GameManager is added after Make, so its UILayer is set before the second Fill and
            // before it wakes.
            GameManager gameManager = game.AddComponent<GameManager>();
            gameManager.UILayer = (RectTransform)ui.transform;
            Host.Fill(game);
            GameObject managers = Make("Managers", null, typeof(ItemManager), typeof(ColorManager), typeof(DataShop), typeof(AchievementManager), typeof(Rate));
            gameManager.isShowAchievement = true;
            gameManager.isUseInterstitialAds = true;

            // Inspector data for three skins, in list order; an entry may carry several effects,
            // as the second and third do.
            ItemManager items = managers.GetComponent<ItemManager>();
            items.list = new ItemProperty[]
            {
                new ItemProperty { effectList = new ItemEffectProperty[] { Effect(ItemEffectType.shoot_rate, 20) } },
                new ItemProperty { effectList = new ItemEffectProperty[] { Effect(ItemEffectType.extra_balls_game_star, 2), Effect(ItemEffectType.extra_balls_each_turn, 1) } },
                new ItemProperty { effectList = new ItemEffectProperty[] { Effect(ItemEffectType.add_speed, 20), Effect(ItemEffectType.extra_balls_game_star, 1) } }
            };
            items.functionItemList = new Data_FunctionItem[] { new Data_FunctionItem { type = ItemType.noAds, cost = 1.99f } };
            // Host.Set names the field by string: here four ball colours and two brick colours.
            Host.Set(managers.GetComponent<ColorManager>(), "_ballList", new Color[] { Color.white, new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1) });
            Host.Set(managers.GetComponent<ColorManager>(), "_brickList", new Color[] { new Color(1, 0.5f, 0, 1), new Color(0.5f, 0, 1, 1) });
            managers.GetComponent<DataShop>().diamondDetailList = new diamondDetail[]
            {
                new diamondDetail { id = "diamond_100", getDiamond = 100 },
                new diamondDetail { id = "diamond_500", getDiamond = 500 },
                new diamondDetail { id = "diamond_1200", getDiamond = 1200 }
            };

            GameObject background = Make("Model_Background", ui.transform, typeof(Model_Background));
            Make("Player", background.transform, typeof(Model_PlayerController), typeof(Model_TryOn), typeof(SkinBody), typeof(SkinLeftArm), typeof(SkinRightArm), typeof(SkinHandyBall));
            Make("Model_SayBubble", background.transform, typeof(Model_SayBubble));
            Make("Model_RemoveRowBtn", background.transform, typeof(Model_RemoveRowBtn));
            Make("Panel_Open", ui.transform, typeof(Panel_Open));

            // Achievement cells: type, target, reward, hidden until revealed.
            GameObject achievement = Make("Panel_Achievement", ui.transform, typeof(Panel_Achievement));
            // Deactivated on its own, so it stays hidden once UI is activated; its cells are still
            // built and filled.
            achievement.SetActive(false);
            // One row per cell: type, target count, reward type, reward count, hidden flag. The
            // loop unboxes each value with a cast, so a row must hold exactly those types; a 1f
            // where an int is expected would throw InvalidCastException.
            object[][] cells =
            {
                new object[] { AchievementType._soundNums, 1, RewardType.Diamond, 5, false },
                new object[] { AchievementType._playTimes, 3, RewardType.Bomb, 1, false },
                new object[] { AchievementType._bossNums, 5, RewardType.Diamond, 10, true },
                new object[] { AchievementType._turn, 50, RewardType.Diamond, 10, false },
                new object[] { AchievementType._finishAll, 2, RewardType.Diamond, 20, false }
            };
            for (int i = 0; i < cells.Length; i++)
            {
                Model_AchievementCell cell = Make("Achievement_" + (i + 1), achievement.transform, typeof(Model_AchievementCell)).GetComponent<Model_AchievementCell>();
                // _index counts from 1, so row 0 gets index 1 and the object Achievement_1.
                Host.Set(cell, "_index", i + 1);
                cell._reward = new Reward { _achievementType = (AchievementType)cells[i][0], _achievementNums = (int)cells[i][1], _rewardType = (RewardType)cells[i][2], _rewardNumber = (int)cells[i][3] };
                cell.isHide = (bool)cells[i][4];
                // Appended in row order.
                managers.GetComponent<AchievementManager>()._achievementList.Add(cell);
            }

            GameObject diamondShop = Make("Panel_DiamondShop", ui.transform, typeof(Panel_DiamondShop));
            diamondShop.SetActive(false);
            // Three cells, as many as the diamondDetailList entries above, handed to the panel as
            // its _cellList.
            Model_DiamondCell[] packs = new Model_DiamondCell[3];
            for (int i = 0; i < packs.Length; i++)
            {
                packs[i] = Make("Diamond_" + (i + 1), diamondShop.transform, typeof(Model_DiamondCell)).GetComponent<Model_DiamondCell>();
            }
            Host.Set(diamondShop.GetComponent<Panel_DiamondShop>(), "_cellList", packs);

            // Activation order decides wake order: the GameManager root first, then Managers, then
            // UI with its panels. Singletons set in Awake by an earlier root are therefore already
            // set when a later one wakes.
            game.SetActive(true);
            managers.SetActive(true);
            ui.SetActive(true);
            // Runs the first frame before Main prints the scene.
            Host.Frame(FRAME);
        }

        /// <summary>
        /// Clicks the active object at the path, e.g. "UI/Panel_Open/_confirmButtonImg".
        /// </summary>
        public static void Click(string path)
        {
            // Find also reaches inactive objects, so this check is what refuses a hidden button or
            // one under a hidden panel; the exception goes back to Main, which prints it.
            Transform target = Find(path);
            if (target == null || !target.gameObject.activeInHierarchy)
            {
                throw new ArgumentException("no active object " + path);
            }
            Host.Click(target.gameObject);
        }

        /// <summary>
        /// The object at the path under an active root, active or not; null when there is none.
        /// </summary>
        public static Transform Find(string path)
        {
            // The first name goes through GameObject.Find, which finds only active objects; later
            // names go through Transform.Find, which also finds inactive children. For example,
            // "UI/Panel_Achievement/Achievement_1" resolves though the panel is hidden.
            string[] names = path.Split('/');
            GameObject root = GameObject.Find(names[0]);
            Transform target = root == null ? null : root.transform;
            // Stops at the first missing step, leaving null; a path of a single name returns the
            // root itself.
            for (int i = 1; i < names.Length && target != null; i++)
            {
                target = target.Find(names[i]);
            }
            return target;
        }

        public static void Wait(float seconds)
        {
            // The half-frame margin rounds to the nearest frame count and absorbs float drift: 1
            // second gives 60 frames, not 61; 0.01 gives 1 frame; 0 or less gives none.
            for (float waited = 0; waited < seconds - FRAME / 2; waited += FRAME)
            {
                Host.Frame(FRAME);
            }
        }

        /// <summary>
        /// The active children of UI, front last, each with its active texts.
        /// </summary>
        public static string Show()
        {
            // Panels are listed in child order; PanelCore.Open moves a panel last, so the panel
            // opened last prints last.
            List<string> lines = new List<string> { "UI:" };
            Transform ui = GameObject.Find("UI").transform;
            for (int i = 0; i < ui.childCount; i++)
            {
                Transform panel = ui.GetChild(i);
                if (panel.gameObject.activeSelf)
                {
                    List<string> texts = new List<string>();
                    Texts(panel, string.Empty, texts);
                    // For example, a panel P with texts "A: x" and "B/C: y" prints "  P | A: x |
                    // B/C: y"; a panel without texts prints its name only.
                    lines.Add("  " + panel.name + (texts.Count > 0 ? " | " + string.Join(" | ", texts) : string.Empty));
                }
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Walks depth first in child order. An inactive child is skipped along with its whole
        /// subtree. An empty Text is left out, but its children are still visited.
        /// </summary>
        static void Texts(Transform parent, string path, List<string> texts)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (!child.gameObject.activeSelf)
                {
                    continue;
                }
                Text text = child.GetComponent<Text>();
                if (text != null && text.text != string.Empty)
                {
                    // Line breaks become " / " so that each panel stays on one printed line.
                    texts.Add(path + child.name + ": " + text.text.Replace("\n", " / "));
                }
                Texts(child, path + child.name + "/", texts);
            }
        }
    }

    public static class Program
    {
        /// <summary>
        /// Builds the scene and prints it, then reads one command per line until input ends,
        /// printing the UI again after each click or wait, including a failed one.
        /// </summary>
        public static void Main()
        {
            Scene.Build();
            Console.WriteLine(Scene.Show());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splits into at most two words, so a path may contain spaces: "click UI/A B" has
                // the path "UI/A B".
                string[] words = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                try
                {
                    if (words[0] == "click" && words.Length == 2)
                    {
                        Scene.Click(words[1]);
                    }
                    else if (words[0] == "wait" && words.Length == 2)
                    {
                        // Invariant culture, so "0.5" means half a second whatever the machine's
                        // locale; a malformed number throws FormatException, which is printed
                        // below.
                        Scene.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        Console.WriteLine("type: click PATH (e.g. click UI/Panel_Open/_confirmButtonImg) or wait SECONDS");
                        // An unknown command skips the reprint.
                        continue;
                    }
                }
                catch (Exception e)
                {
                    // A failed command is reported and the loop goes on; the scene stays as the
                    // failure left it.
                    Console.WriteLine("error: " + e.Message);
                }
                Console.WriteLine(Scene.Show());
            }
        }
    }
}
