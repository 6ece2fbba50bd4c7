using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MyClassLibrary
{
    /// <summary>
    /// A button: a click on its object calls click with the button.
    /// </summary>
    public class MyButton : MonoBehaviour, IPointerClickHandler
    {
        public Action<MyButton> click;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (click != null)
            {
                click(this);
            }
        }
    }
}
