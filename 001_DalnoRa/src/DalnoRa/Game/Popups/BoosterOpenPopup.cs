/*
 * Shows an offer of a free booster and grants it when the player accepts. The caller picks the
 * booster with SetBooster, which fills in the localized headline and text, shows the "+N" amount,
 * makes the matching icon visible and reports a screen visit. OnBuyButtonPressed later reads the
 * stored type to add Variables.AmountFreeBooster to that booster's total and set its activation
 * flag, then closes the popup a tenth of a second later. SetBooster must therefore run before the
 * button can be pressed.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    public class BoosterOpenPopup : Popup
    {
        #region Variables     
        /// <summary>
        /// Set by SetBooster and read later by OnBuyButtonPressed; it is the popup's only record of
        /// which booster is offered.
        /// </summary>
        private BoosterType boosterType;

        [SerializeField]
        private Text headline;
        [SerializeField]
        private Text text;

        /// <summary>
        /// Six icon objects, one per booster type; update keeps at most one of them active.
        /// </summary>
        [SerializeField]
        private GameObject EnergyBallIcon;      
        [SerializeField]
        private GameObject RocketV;
        [SerializeField]
        private GameObject RocketG;
        [SerializeField]
        private GameObject LightningIcon;
        [SerializeField]
        private GameObject x2Icon;
        [SerializeField]
        private GameObject BackIcon;

        [SerializeField]
        private Text amount;
        #endregion

        #region Public Methods


        /// <summary>
        /// Sets up a booster to use in the current level.
        /// </summary>
        public void SetBooster(BoosterType booster)
        {
            boosterType = booster;

            // The six checks are separate ifs, not else-if; a type outside these six leaves
            // headline and text with whatever the prefab or an earlier call set.
            if (boosterType == BoosterType.EnergyBall)
            {
                headline.text = LocalizationSupport.GetString("energyball_header2_booster_open_popup");
                text.text = LocalizationSupport.GetString("energyball_text_booster_open_popup");
            }

            if (boosterType == BoosterType.RocketHorizontal)
            {
                headline.text = LocalizationSupport.GetString("rockethorizontal_header2_booster_open_popup");
                text.text = LocalizationSupport.GetString("rockethorizontal_text_booster_open_popup");
            }

            if (boosterType == BoosterType.RocketVertical)
            {
                headline.text = LocalizationSupport.GetString("rocketvertical_header2_booster_open_popup");
                text.text = LocalizationSupport.GetString("rocketvertical_text_booster_open_popup");
            }

            if (boosterType == BoosterType.Lightning)
            {
                headline.text = LocalizationSupport.GetString("lightning_header2_booster_open_popup");
                text.text = LocalizationSupport.GetString("lightning_text_booster_open_popup");
            }

            if (boosterType == BoosterType.x2)
            {
                headline.text = LocalizationSupport.GetString("x2_header2_booster_open_popup");
                text.text = LocalizationSupport.GetString("x2_text_booster_open_popup");
            }

            if (boosterType == BoosterType.Back)
            {
                headline.text = LocalizationSupport.GetString("back_header2_booster_open_popup");
                text.text = LocalizationSupport.GetString("back_text_booster_open_popup");
            }

            // Shows the grant size with a plus sign; with AmountFreeBooster at 3 the label reads
            // "+3", the same amount OnBuyButtonPressed adds.
            amount.text = "+" + Variables.AmountFreeBooster;
            update(boosterType);
            // The enum value's name is appended, so the RocketVertical booster is logged as
            // "BoosterOpenPopup_RocketVertical".
            AnalyticsAll.instance.screen_visit("BoosterOpenPopup_"+booster);
        }

        /// <summary>
        /// Called when the buy booster is pressed.
        /// </summary>
        public void OnBuyButtonPressed()
        {
            // Each branch adds the free amount to the stored total and sets the activation flag
            // for the type chosen in SetBooster; with a total of 2 and an amount of 3, the total
            // becomes 5.
            if (boosterType== BoosterType.EnergyBall) {
                Variables.EnergyBallActivate=true; 
                Variables.EnergyBallTotal+=Variables.AmountFreeBooster; }
            if (BoosterType.RocketHorizontal == boosterType) {
                Variables.RocketHorizontalActivate = true; 
                Variables.RocketHorizontalTotal += Variables.AmountFreeBooster; }
            if (BoosterType.RocketVertical == boosterType) {
                Variables.RocketVerticalActivate=true; 
                Variables.RocketVerticalTotal+= Variables.AmountFreeBooster; }
            if (BoosterType.Lightning == boosterType) {
                Variables.LightningActivate=true; 
                Variables.LightningTotal+= Variables.AmountFreeBooster; }
            if (BoosterType.x2 == boosterType) {
                Variables.x2Activate=true; 
                Variables.x2Total+= Variables.AmountFreeBooster; }
            if (BoosterType.Back == boosterType) {
                Variables.BackActivate=true; 
                Variables.BackTotal+= Variables.AmountFreeBooster; }

            // Starts the coroutine below, which waits 0.1 seconds before closing; the Variables
            // above are already updated when the wait begins.
            StartCoroutine(OnCloseButtonPressed());
        }

        IEnumerator OnCloseButtonPressed()
        {
            yield return new WaitForSeconds(0.1f);
            Close(true);
        }
      
        #endregion

        #region Private
        /// <summary>
        /// Maps RocketHorizontal to RocketG and RocketVertical to RocketV; every icon whose type
        /// differs is hidden, so exactly one shows for the six known types and none for any other
        /// value.
        /// </summary>
        private void update(BoosterType booster){
        if(!(BoosterType.EnergyBall==booster)) {EnergyBallIcon.SetActive(false);} else {EnergyBallIcon.SetActive(true);}      
        if( !(BoosterType.RocketHorizontal==booster)) RocketG.SetActive(false);else RocketG.SetActive(true);
        if( !(BoosterType.RocketVertical==booster))RocketV.SetActive(false);else RocketV.SetActive(true);
        if((!(BoosterType.Lightning==booster))) LightningIcon.SetActive(false);else LightningIcon.SetActive(true);
        if( !(BoosterType.x2==booster)) x2Icon.SetActive(false);else x2Icon.SetActive(true);
        if(!(BoosterType.Back==booster))BackIcon.SetActive(false);else BackIcon.SetActive(true);
        }        
        #endregion
    }
}
