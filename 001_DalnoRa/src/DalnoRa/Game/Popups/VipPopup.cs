/*
 * Offers a weekly VIP subscription: Start shows the localized label and the store price of the
 * first configured subscription item, and the buy button asks the store controller to purchase
 * that same item.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
namespace DalnoRa.Game.Popups
{
    public class VipPopup : Popup
    { 

        [SerializeField] private Text buyText;

        [SerializeField] private Text priceText;
        [SerializeField] private Popup loadingPopup;


        public override void Start()
        {
            base.Start(); 
            buyText.text = LocalizationSupport.GetString("in_week");
            IStoreController controller= PuzzleMatchManager.instance.IapManager.controller;
            if(controller!=null)
            { 
                // If the controller is not ready or the product is not found, the price label
                // keeps whatever text it already had.
                Product data = controller.products.WithID(PuzzleMatchManager.instance.gameConfig.subscriptionItem[0].storeId);
                if (data != null)
                { 
                    priceText.text = data.metadata.localizedPriceString;
                }
            }
            // Marks the offer as seen; NotActiveBallShopPopup checks this flag first to reopen
            // this popup instead of the gift one.
            Variables.VipBuyStatusSee = true;

        }


        public void OnButtonPressed()
        { 
            IStoreController controller = PuzzleMatchManager.instance.IapManager.controller;
            // Without a store controller the press does nothing.
            if(controller!=null)
            {
                controller.InitiatePurchase(PuzzleMatchManager.instance.gameConfig.subscriptionItem[0].storeId);
                OpenLoadingPopup();
            } 
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }


        public void OpenLoadingPopup()
        {
        }

        public void CloseLoadingPopup()
        { 
        }


    }
}
