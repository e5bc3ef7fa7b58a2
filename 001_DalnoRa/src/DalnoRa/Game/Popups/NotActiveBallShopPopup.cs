using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;

namespace DalnoRa.Game.Popups
{
    public class NotActiveBallShopPopup : Popup
    {
        #region Public Methods
        /// <summary>
        /// Called when the popup button is pressed.
        /// </summary>
        public void OnButtonPressed()
        {
            // Close runs first; parentScene is still checked because it can be null.
            Close(true);

            if(parentScene!=null) {
                // The paid VIP offer is preferred once it has been seen; the gift offer is used
                // only when it has not.
                if(Variables.VipBuyStatusSee)
                    parentScene.OpenPopup<VipPopup>("VipPopup", null, true);
                else if(Variables.VipTestStatusSee)
                    parentScene.OpenPopup<VipGiftPopup>("VipGiftPopup", null, true);
            }
        }

        /// <summary>
        /// Called when the close button is pressed.
        /// </summary>
        public void OnCloseButtonPressed()
        {
            Close(true);
        }

        #endregion
    }
}
