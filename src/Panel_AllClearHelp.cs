/***************************************
*描述：帮助面板
***************************************/
using UnityEngine;
using UnityEngine.UI;
using TalroDor.BallX;

/// <summary>
/// Help panel whose texts come from the language table; while it is open it keeps GameManager's
/// isShowVideo flag raised.
/// </summary>
public class Panel_AllClearHelp : PanelCore {

    private static Panel_AllClearHelp instance;

    [SerializeField]
    Text title;
    [SerializeField]
    Text descA;
    [SerializeField]
    Text descB;
    
    /// <summary>
    /// Loads and instantiates the prefab from Resources on the first call, then hands back the
    /// cached instance.
    /// </summary>
    public static Panel_AllClearHelp GetInstance()
    {
        //如果实例不存在
        if(instance == null)
        {
        	Debug.Log(Resources.Load<Panel_AllClearHelp>("panel/Panel_AllClearHelp") == null);
            instance = Instantiate<Panel_AllClearHelp>(Resources.Load<Panel_AllClearHelp>("panel/Panel_AllClearHelp"));
        }
        //返回实例
        return instance;
    }

    protected override void OnAwake()
    {
        title.text = string.Empty;
        LanguageMananger.Get(descA, "ALL CLEAR DESC A");
        LanguageMananger.Get(descB, "ALL CLEAR DESC B");
    }
    protected override void PrePareOpen()
    {
        // Raising isShowVideo pauses Panel_AllClearReward.CountDown, which skips its ticks while
        // the flag is set; OnClose lowers it again.
        GameManager.GetInstance().isShowVideo = true;
    }
    protected override void OnClose()
    {
        GameManager.GetInstance().isShowVideo = false;
    }
}
