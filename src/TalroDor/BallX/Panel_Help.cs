/***************************************
*描述：帮助面板
***************************************/
using UnityEngine;
using UnityEngine.UI;
using TalroDor.BallX;

namespace TalroDor.BallX
{
public class Panel_Help : PanelCore {

    private static Panel_Help instance;

    [SerializeField]
    private Text m_title;
    [SerializeField]
    private Text m_A_desc;
    [SerializeField]
    private Text m_B_desc;

    #region
    /// <summary>
    /// Prefers an existing child named "Panel_Help" under the scene object "UI" and loads the
    /// Resources prefab only when there is none.
    /// </summary>
    public static Panel_Help GetInstance()
    {
        //如果实例不存在
        if(instance == null)
        {
            Transform itemTrans = GameObject.Find("UI").transform.Find("Panel_Help");
            if(itemTrans == null)
            {
                instance = Instantiate<Panel_Help>(Resources.Load<Panel_Help>("panel/Panel_Help"));
            }
            else
            {
                instance = itemTrans.GetComponent<Panel_Help>();
            }
        }
        //返回实例
        return instance;
    }
    #endregion
    void Start()
    {
        // Texts are set from language keys once, on Start.
        LanguageMananger.Get(m_title,"HELP");
        LanguageMananger.Get(m_A_desc, "HELP_A");
        LanguageMananger.Get(m_B_desc, "HELP_B");
    }

    #region
    protected override void OnClose()
    {
        base.OnClose();
        // Closing help sets the pause panel's background, reached through Panel_Pause.GetInstance,
        // to black at 0.9 alpha.
        Panel_Pause.GetInstance()._bgImg.color = new Color(0, 0, 0, 0.9f);

        Debug.Log("afdsfadsfas");
    }
    #endregion
}
}
