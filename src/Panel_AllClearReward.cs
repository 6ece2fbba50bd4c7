/***************************************
*描述：全部清除奖励面板
***************************************/
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Globalization;
using TalroDor.BallX;
using MyClassLibrary;

/// <summary>
/// Popup that pays rewardNum diamonds once per opening. It pays double after a successful video,
/// otherwise the base amount when the panel closes or its countdown runs out.
/// </summary>
public class Panel_AllClearReward : PanelCore {

    private static Panel_AllClearReward instance;

    [SerializeField]
    Transform lightEffect;
    [SerializeField]
    Text diamondText;
    [SerializeField]
    Text titleText;
    [SerializeField]
    Text descText;
    [SerializeField]
    Image watchBtn;
    [SerializeField]
    Text watchBtnText;

    /// <summary>
    /// Guard for the single payout. OnOpen clears it and every payout path sets it first, so a
    /// second path that finds it set pays nothing.
    /// </summary>
    private bool isGavenDiamond = false; //是否领取钻石
    private float rotation = 0;

    private int time;
    /// <summary>
    /// Grants left in the current daily window, saved under saveGetTimesID together with the time
    /// stored in saveLastTimeID.
    /// </summary>
    private int getTimes;
    private DateTime lastSaveTime;

    private readonly string saveGetTimesID = "Panel_AllClearReward_saveGetTimesID";
    private readonly string saveLastTimeID = "Panel_AllClearReward_saveLastTimeID";
    private readonly string allClearFirst = "AllClearFirst";

    private readonly int countDownTime = 10;
    private readonly int countDownTimeFirst = 5;
    private readonly int rewardNum = 1;

    /// <summary>
    /// Localized "WATCH" text, fetched once and reused for every countdown label.
    /// </summary>
    string watchString = string.Empty;

    public static Panel_AllClearReward GetInstance()
    {
        //如果实例不存在
        if (instance == null)
        {
            instance = Instantiate<Panel_AllClearReward>(Resources.Load<Panel_AllClearReward>("panel/Panel_AllClearReward"));
        }
        //返回实例
        return instance;
    }

    /// <summary>
    /// Pays num diamonds, refreshes the shop and background gold labels and plays the effect, then
    /// spends one grant of the daily allowance.
    /// </summary>
    void GetDiamond(int num)
    {
        Utils.AddCoins(num);
        Panel_Shop.GetInstance().UpdateGold();
        Model_Background.GetInstance().goldNum.text = Utils.currentGold + string.Empty;
        Model_ShopEffect.GetInstance().Show(ItemType.diamond, num);


        // Daily allowance. An empty saved time, or one at least a day old, resets the count to
        // Utils.VALUE_ALLCLEAR_MAXTIME before this grant is taken off. For example, a maximum of 3
        // leaves 2.
        getTimes = ObscuredPrefs.GetInt(saveGetTimesID, 0);
        string s = ObscuredPrefs.GetString(saveLastTimeID, string.Empty);

        if (s == string.Empty)
        {
            getTimes = Utils.VALUE_ALLCLEAR_MAXTIME;
        }
        else
        {
            // Parsed with the invariant culture, the same culture the time is written with, so the
            // round trip does not depend on device settings.
            lastSaveTime = DateTime.Parse(s, CultureInfo.InvariantCulture);
            // Days counts whole days only: 23 hours 59 minutes gives 0 and keeps the count, while
            // 24 hours gives 1 and resets it.
            if ((DateTime.Now - lastSaveTime).Days >= 1)
            {
                getTimes = Utils.VALUE_ALLCLEAR_MAXTIME;
            }
        }
        getTimes--;
        // Each grant stores the current time, so the one-day window restarts from the latest
        // grant.
        ObscuredPrefs.SetString(saveLastTimeID, DateTime.Now.ToString(CultureInfo.InvariantCulture));
        ObscuredPrefs.SetInt(saveGetTimesID, getTimes);
        ObscuredPrefs.Save();
    }

    protected override void OnAwake()
    {
        if (isGavenDiamond)
        {
            return;
        }
        isGavenDiamond = true;
        // The watch button shows video placement "7" and pays double only on a successful result
        // when nothing has been paid yet.
        ActiveButton(watchBtn).click = delegate(MyButton btn)
        {
            PlayerPrefs.SetInt(allClearFirst, 1);
            PlayerPrefs.Save();
            AdsManager.ShowVideo("7", delegate (bool success) {
                if (success)
                {
                    // Checked again because the panel may already have paid out before the video
                    // result arrives.
                    if (isGavenDiamond)
                    {
                        return;
                    }
                    isGavenDiamond = true;
                    GetDiamond(rewardNum*2);
                    AdsManager.CheckPoint("diamond_change", "1", "3", (rewardNum * 2).ToString());
                    AdsManager.CheckPoint("video_entrance_click", "5", "1", string.Empty);
                    // The countdown is stopped and StartClose cleared before closing, so the
                    // countdown's payout hook cannot run on this close.
                    StopAllCoroutines();
                    StartClose = null;
                    ClosePanel(null);
                }
                else
                {
                    AdsManager.CheckPoint("video_entrance_click", "5", "0", string.Empty);
                }
            });
        };


        LanguageMananger.Get(descText, "Watch to get diamond x2");
        LanguageMananger.Get(titleText, "ALL CLEAN!");

        diamondText.text = "x" + rewardNum;
    }


    protected override void OnClose()
    {
        if (isGavenDiamond)
        {
            return;
        }
        isGavenDiamond = true;
        // Any close that has not paid yet pays the base amount here.
        GetDiamond(rewardNum);
    }
    /// <summary>
    /// Resets the per-opening state (payout guard, label, light rotation and a countdown from
    /// countDownTime), then starts CountDown.
    /// </summary>
    protected override void OnOpen()
    {
        isGavenDiamond = false;

        diamondText.text = "x" + rewardNum;

        rotation = 0;
        lightEffect.localRotation = Quaternion.Euler(0, 0, 0);

        if (watchString == string.Empty)
        {
            LanguageMananger.Get(watchBtnText, "WATCH");
            watchString = LanguageMananger.GetInstance().GetString("WATCH");
        }
        time = countDownTime;

        watchBtnText.text = watchString + " " + time;
        StartCoroutine(CountDown());
    }

    public void ShowTime()
    {
        if (watchString == string.Empty)
        {
            LanguageMananger.Get(watchBtnText, "WATCH");
            watchString = LanguageMananger.GetInstance().GetString("WATCH");
        }
        time = countDownTime;

        watchBtnText.text = watchString + " " + time;
    }


    /// <summary>
    /// Refreshes the daily allowance and writes it back only when it resets, then opens only if
    /// grants remain. With a maximum of 3 and three grants in the last day, getTimes is 0 and the
    /// panel stays shut.
    /// </summary>
    public void Show()
    {

        getTimes = ObscuredPrefs.GetInt(saveGetTimesID, 0);
        string saveTime = ObscuredPrefs.GetString(saveLastTimeID, string.Empty);

        if (saveTime == string.Empty)
        {
            getTimes = Utils.VALUE_ALLCLEAR_MAXTIME;

            ObscuredPrefs.SetString(saveLastTimeID, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            ObscuredPrefs.SetInt(saveGetTimesID, getTimes);
            ObscuredPrefs.Save();
        }
        else
        {
            lastSaveTime = DateTime.Parse(saveTime, CultureInfo.InvariantCulture);
            if ((DateTime.Now - lastSaveTime).Days >= 1)
            {
                getTimes = Utils.VALUE_ALLCLEAR_MAXTIME;

                ObscuredPrefs.SetString(saveLastTimeID, DateTime.Now.ToString(CultureInfo.InvariantCulture));
                ObscuredPrefs.SetInt(saveGetTimesID, getTimes);
                ObscuredPrefs.Save();
            }
        }

        if (getTimes > 0)
        {
            Open(true, true);
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Ticks once per real second, so a zero timeScale does not stop it, and skips a tick while
    /// isShowVideo is set. Values under 10 are padded, so 9 shows as "WATCH 09".
    /// </summary>
    IEnumerator CountDown()
    {
        while (time > 0)
        {
            yield return new WaitForSecondsRealtime(1.0f);

            if (GameManager.GetInstance().isShowVideo == true)
            {
                continue;
            }

            time--;

            if (time < 10)
            {
                watchBtnText.text = watchString +" 0" + time;
            }
            else
            {
                watchBtnText.text = watchString +" " + time;
            }

            if (time <= 0)
            {
                StopAllCoroutines();
                // The close hook pays the base amount through the same guard and clears itself, so
                // it runs once.
                StartClose = delegate
                {
                      StartClose = null;
                     if (isGavenDiamond)
                     {
                     return;
                     }
                     isGavenDiamond = true;
                     GetDiamond(rewardNum);
                };
                ClosePanel(null);
            }
        }
    }
    void Update()
    {
        // Turns the light one degree per frame, so its speed follows the frame rate.
        rotation += 1;
        lightEffect.localRotation = Quaternion.Euler(0, 0, rotation);
    }
}
