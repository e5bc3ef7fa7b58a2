/*
 * Sale button that shows the sale countdown pushed by PuzzleMatchManager's saleSystem, subscribing
 * in Start and unsubscribing in OnDestroy so no callbacks reach a destroyed button. The sale
 * object is hidden while Variables.SaleActivate is off. A tap opens Sale300Popup when VipBuyStatus
 * is set and Sale150Popup otherwise.
 */
using System;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    public class SaleButton : MonoBehaviour
    {
        [SerializeField] private GameObject sale;
        [SerializeField] private Text time;
        private void Start()
        {
            PuzzleMatchManager.instance.saleSystem.Subscribe(OnLivesCountdownUpdated,
            OnLivesCountdownFinished);
            if (!Variables.SaleActivate)
            {
                sale.SetActive(false);
            }

        }
        public void OnButtonPressed()
        {
            var scene = FindObjectOfType<BaseScene>();
            if (scene != null)
            {
                if (Variables.VipBuyStatus)
                {
                    scene.OpenPopup<SalePopup>("Sale300Popup");
                }
                else
                {
                    scene.OpenPopup<SalePopup>("Sale150Popup");
                }

            }
        }
        private void OnLivesCountdownUpdated(TimeSpan timeSpan)
        {
            // Two-digit fields; hours are added only when nonzero, and whole days are not shown.
            // Example: 1 h 5 m 9 s gives "01:05:09", and 4 m 7 s gives "04:07".
            if (timeSpan.Hours != 0)
            {
                time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
            else
            {
                time.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            }

        }
        /// <summary>
        /// When the countdown ends, the sale object's visibility simply follows
        /// Variables.SaleActivate.
        /// </summary>
        private void OnLivesCountdownFinished()
        {
            if (!Variables.SaleActivate)
            {
                sale.SetActive(false);
            }
            else
            {
                sale.SetActive(true);
            }
        }
        private void OnDestroy()
        {
            PuzzleMatchManager.instance.saleSystem.Unsubscribe(OnLivesCountdownUpdated,OnLivesCountdownFinished);
        }
    }
}
