using System;
using UnityEngine;
using UnityEngine.UI;
using MyClassLibrary;

namespace TalroDor.BallX
{
    /// <summary>
    /// Base of every panel: opening brings it to the front, closing hides it. A panel that has no
    /// parent is put under the UI layer of LoadPanel when it wakes.
    /// </summary>
    public class PanelCore : MonoBehaviour
    {
        [HideInInspector]
        public Transform trans;
        [HideInInspector]
        public RectTransform rectTrans;

        /// <summary>
        /// Runs when the panel starts to close. Handlers clear it themselves.
        /// </summary>
        public Action StartClose;

        //关闭按钮，可以没有
        [SerializeField]
        private Image _closeButtonImg;

        void Awake()
        {
            InitData();
            OnAwake();
        }

        public virtual void InitData()
        {
            trans = transform;
            rectTrans = GetComponent<RectTransform>();
            if (trans.parent == null)
            {
                trans.SetParent(LoadPanel.uiLayer);
            }
            if (_closeButtonImg != null)
            {
                ActiveButton(_closeButtonImg).click = ClosePanel;
            }
        }

        /// <summary>
        /// The panel placed under "UI" with that name, else the prefab panel/&lt;name&gt;.
        /// </summary>
        protected static T FindPanel<T>(string panelName) where T : PanelCore
        {
            Transform itemTrans = GameObject.Find("UI").transform.Find(panelName);
            if (itemTrans == null)
            {
                return Instantiate<T>(Resources.Load<T>("panel/" + panelName));
            }
            return itemTrans.GetComponent<T>();
        }

        protected virtual void OnAwake()
        {
        }

        protected virtual void PrePareOpen()
        {
        }

        protected virtual void OnOpen()
        {
        }

        protected virtual void OnClose()
        {
        }

        public void Open(bool isAnimation, bool isMask)
        {
            PrePareOpen();
            gameObject.SetActive(true);
            trans.SetAsLastSibling();
            OnOpen();
        }

        public void ClosePanel(MyButton myButton)
        {
            if (StartClose != null)
            {
                StartClose();
            }
            gameObject.SetActive(false);
            OnClose();
        }

        protected MyButton ActiveButton(Image image)
        {
            MyButton btn = image.GetComponent<MyButton>();
            if (btn == null)
            {
                btn = image.gameObject.AddComponent<MyButton>();
            }
            return btn;
        }
    }
}
