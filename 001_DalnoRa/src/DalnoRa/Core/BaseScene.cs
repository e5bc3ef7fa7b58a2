/*
 * Shows popups on this scene's canvas: opening takes a background panel and a popup from
 * PopupManager, parents both to the canvas, tucks the panel beneath the popup and pushes the popup
 * on a stack; closing pops that stack and moves the latest panel below the next popup or hands it
 * back to PopupManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DalnoRa.Core
{
    public class BaseScene : MonoBehaviour
    {
        [SerializeField] protected Canvas canvas;

        protected Stack<GameObject> currentPopups = new Stack<GameObject>();

        public void OpenPopup<T>(string popupName, Action<T> onOpened = null, bool darkenBackground = true) where T : Popup
        {
            OpenPopupAsync(popupName, onOpened, darkenBackground);
        }

        public void ClosePopup()
        {
            // Stack.Pop throws on an empty stack, so each close must follow an open.
            var popup = currentPopups.Pop();

            if (popup == null) return;

            if (Panel.activeSelf)
            {
                if (currentPopups.Count != 0)
                {
                    LastButOnePanel(Panel, canvas.transform.childCount - 1);
                }
                else
                {
                    PopupManager.Instance.Panel();
                }
            }

        }

        private GameObject Panel;

        protected void OpenPopupAsync<T>(string popupName, Action<T> onOpened, bool darkenBackground) where T : Popup
        {
            Panel = PopupManager.Instance.Panel(darkenBackground);
            Panel.transform.SetParent(canvas.transform, false);

            var popupData = PopupManager.Instance.Popup(popupName);
            popupData.popup.GetComponent<T>().enabled = true;
            popupData.popup.transform.SetParent(canvas.transform, false);
            popupData.popup.GetComponent<Popup>().parentScene = this;

            // When the popup was parented last, index childCount - 2 sits just behind it: with 5
            // children the panel goes to 3 and the popup stays at 4.
            LastButOnePanel(Panel, this.canvas.transform.childCount);

            onOpened?.Invoke(popupData.popup.GetComponent<T>());

            // Start is invoked by hand, after onOpened, only for popups PopupManager did not just
            // instantiate.
            if (!popupData.isInstantiate)
            {
                popupData.popup.GetComponent<T>().Start();
            }
            if (!currentPopups.Contains(popupData.popup))
            {
                currentPopups.Push(popupData.popup);
            }
        }
        private void LastButOnePanel(GameObject gameObject, int childCount)
        {
            gameObject.transform.SetSiblingIndex(childCount - 2);
        }
    }
}
