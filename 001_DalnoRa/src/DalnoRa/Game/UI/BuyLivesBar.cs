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
    /// This class represents the lives bar that is displayed on the top bar of screens.
    /// </summary>
    public class BuyLivesBar : MonoBehaviour
    {
        [SerializeField] private HomeScene homeScene;

        [SerializeField] private SVGImage lifeImage;

        [SerializeField] private Text numLivesText;
        
        [SerializeField] private GameObject panelNumLivesText;
        
        [SerializeField] private GameObject infinityImage;

        [SerializeField] private Text timeToNextLifeText;

        [SerializeField] private GameObject buttonplus;
        
        private void Awake()
        {
        }

        /// <summary>
        /// Starts subscribing to the lives change event from the Lives System.
        /// </summary>
        private void Start()
        {
            updateUi();
            PuzzleMatchManager.instance.livesSystem.Subscribe(OnLivesCountdownUpdated, OnLivesCountdownFinished);
        }

        private void OnDestroy()
        {
            PuzzleMatchManager.instance.livesSystem.Unsubscribe(OnLivesCountdownUpdated, OnLivesCountdownFinished);
        }

        /// <summary>
        /// Opens the buy lives popup when the button is pressed and there are no lives left.
        /// </summary>
        public void OnBuyButtonPressed()
        {
            // The buy popup opens only with zero lives.
            var totalLives = Variables.TotalLives;
            if (totalLives == 0)
            {
                homeScene.OpenPopup<BuyLivesPopup>("BuyLivesPopup");
            }
        }

        /// <summary>
        /// Called when the lives countdown is updated. We update the display of the time to the next life.
        /// </summary>
        /// <param name="timeSpan">The time to the next life.</param>
        private void OnLivesCountdownUpdated(TimeSpan timeSpan, int lives, bool statusVipTest)
        {
            if (!statusVipTest)
            {
                numLivesText.text = lives.ToString();
            }
            
            
            // The hours field is shown only when it is non-zero; whole days are not displayed.
            if (timeSpan.Hours != 0)
            {
                timeToNextLifeText.text = String.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
            else
            {
                timeToNextLifeText.text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            }
        }
        
        private void OnLivesCountdownFinished(int lives, bool statusVipTest)
        {
            updateUi();
        }
        private void updateUi()
        {
            var totalLives = Variables.TotalLives;
            var maxLives = Variables.MaxLives;
            numLivesText.text = totalLives.ToString();
            // The plus button is only ever hidden here, never shown again.
            if (totalLives != 0)
            {
                buttonplus.SetActive(false);
            }

            var vipBuy = Variables.VipBuyStatus;
            var vipTest = Variables.VipTestStatus;
            var saleBuy = Variables.SaleBuy;
            
            // Bought VIP, the VIP test or a sale purchase shows infinite lives in place of the
            // count.
            if (vipBuy || vipTest || saleBuy)
            {
                panelNumLivesText.SetActive(false);
                buttonplus.SetActive(false);
                infinityImage.SetActive(true);

                if (vipBuy)
                {
                    timeToNextLifeText.text = LocalizationSupport.GetString("cap_header_vip_popup");
                }
            }
            else
            {
                infinityImage.SetActive(false);
                panelNumLivesText.SetActive(true);
                
                // At full lives the timer text gets the "all" label.
                if (totalLives == maxLives)
                {
                    timeToNextLifeText.text = LocalizationSupport.GetString("all");
                }
            }
        }

       
    }
}
