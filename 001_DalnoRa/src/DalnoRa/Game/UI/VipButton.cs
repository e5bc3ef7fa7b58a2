/*
 * Shows the VIP button on the top bar from VipLevelActivate on, and reuses the lives system's
 * countdown to display the time left in a VIP trial. Updates flagged as trial updates fill the
 * time label, and a finished trial hides the time panel. A press opens either the VIP offer or the
 * VIP gift popup, but only while the player has neither bought VIP nor started a trial.
 */
using System;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// This class represents the VIP button that is displayed on the top bar of screens.
    /// </summary>
    public class VipButton : MonoBehaviour
    {
        [SerializeField] private GameObject button;
        [SerializeField] private GameObject timePanel;
        [SerializeField] private Text time;
        
        /// <summary>
        /// Starts subscribing to the lives change event from the Lives System.
        /// </summary>
        private void Start()
        {
            if (Variables.LevelNeedPlay < Variables.VipLevelActivate)
            {
                button.SetActive(false);
            }
            else
            {
                if (!Variables.VipTestStatus)
                {
                    timePanel.SetActive(false);
                }
            }
            
            // The button subscribes even when it is hidden below the activation level.
            PuzzleMatchManager.instance.livesSystem.Subscribe(OnLivesCountdownUpdated, OnLivesCountdownFinished);
        }
        
        private void OnLivesCountdownUpdated(TimeSpan timeSpan, int lives, bool statusVipTest)
        {
            // Lives-countdown updates not flagged as trial updates are ignored, as are trial
            // updates once VipTestStatus is cleared.
            if (statusVipTest && Variables.VipTestStatus)
            {
                // Uses hh:mm:ss when hours are nonzero, e.g. 01:02:03, and mm:ss otherwise, e.g.
                // 02:03.
                if (timeSpan.Hours != 0)
                {
                    time.text = String.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                }
                else
                {
                    time.text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
                }
            }
        }
        
        private void OnLivesCountdownFinished(int lives, bool statusVipTest)
        {
            // The panel hides only for a trial finish event that arrives after VipTestStatus has
            // already been cleared.
            if (statusVipTest && !Variables.VipTestStatus)
            {
                timePanel.SetActive(false);
            }
        }

        /// <summary>
        /// Opens the VIP popup when the button is pressed.
        /// </summary>
        public void OnButtonPressed()
        {
            if (!Variables.VipBuyStatus && !Variables.VipTestStatus)
            {
                var homeScene = FindObjectOfType<HomeScene>();
                if (homeScene != null)
                {
                    // VipBuyStatusSee is checked first; with neither seen flag set, nothing opens.
                    if (Variables.VipBuyStatusSee)
                    {
                        homeScene.OpenPopup<VipPopup>("VipPopup");
                    }
                    else if (Variables.VipTestStatusSee)
                    {
                        homeScene.OpenPopup<VipGiftPopup>("VipGiftPopup");
                    }
                }
            }
        }

        private void OnDestroy()
        {
            PuzzleMatchManager.instance.livesSystem.Unsubscribe(OnLivesCountdownUpdated, OnLivesCountdownFinished);
        }
    }
}
