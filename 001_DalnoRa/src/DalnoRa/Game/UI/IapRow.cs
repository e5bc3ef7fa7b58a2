/*
 * Fills one coin-package row of the store from an IapItem and caches the item for the purchase
 * button. Fill sets the coin count, discount and badge markers, bonus item counts and the icon. It
 * takes the localized price from the purchase controller when the store has the product. Pressing
 * the row starts a purchase by the cached store id and opens the owning popup's loading view.
 */
using System.Collections.Generic;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using AnalyticsResult = UnityEngine.Analytics.AnalyticsResult;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// This class handles the behaviour of the row from the store where you can buy packages of coins.
    /// </summary>
    public class IapRow : MonoBehaviour
    {
        /// <summary>
        /// This field is hidden from the inspector, so it has to be assigned from code before a
        /// purchase is pressed.
        /// </summary>
        [HideInInspector]
        public BuyCoinsPopup buyCoinsPopup;

        [SerializeField] private GameObject mostPopular;
        [SerializeField] private GameObject bestValue;
        [SerializeField] private GameObject discount;
        [SerializeField] private Text discountText;
        [SerializeField] private Text numCoinsText;
        [SerializeField] private Text priceText;

        [SerializeField] private Image coinsImage;
        [SerializeField] private List<Sprite> coinIcons;

        [SerializeField] private GameObject LightningObject;
        [SerializeField] private GameObject BackObject;
        [SerializeField] private Text EnergyBall;
        [SerializeField] private Text RocketG;
        [SerializeField] private Text Back;
        [SerializeField] private Text Lightning;
        [SerializeField] private Text SaleText;

        private IapItem cachedItem;

        private void Awake()
        {

        }

        public void Fill(IapItem item)
        {
            cachedItem = item;

            // The n0 format adds group separators for the current culture, e.g. 12500 becomes
            // +12,500.
            numCoinsText.text = "+" + item.numCoins.ToString("n0");

            // Fill only ever hides the discount, badge and bonus objects and never shows them
            // again, so filling the same row again cannot bring back one that is hidden.
            if (item.discount > 0)
            {
                discountText.text = string.Format("{0}%", item.discount);
            }
            else
            {
                discount.SetActive(false);
            }

            // If both flags are set, mostPopular wins and the best-value badge is hidden.
            if (item.mostPopular)
            {
                bestValue.SetActive(false);
            }
            else if (item.bestValue)
            {
                mostPopular.SetActive(false);
            }
            else
            {
                mostPopular.SetActive(false);
                bestValue.SetActive(false);
            }
            
            EnergyBall.text = "+" + item.EnergyBall;
            RocketG.text = "+" + item.RocketG;
            Back.text = "+"+item.Back;
            Lightning.text = "+"+item.Lightning;

            // Energy ball and rocket counts are always shown, even at +0; only Back and Lightning
            // are hidden at zero.
            if (item.Back == 0)
            {
                BackObject.SetActive(false);
            }
            if (item.Lightning == 0)
            {
                LightningObject.SetActive(false);
            }

            // The coinIcon value is cast to an index into coinIcons, so the list order must match
            // its values.
            coinsImage.sprite = coinIcons[(int)item.coinIcon];
            coinsImage.SetNativeSize();

            var controller = PuzzleMatchManager.instance.IapManager.controller;
            // Without a controller or a matching product, priceText keeps whatever text it already
            // had.
            if (controller != null)
            {
                Product product = controller.products.WithID(item.storeId);
                if (product != null)
                {
                    priceText.text = product.metadata.localizedPriceString;
                }
            }
        }

        public void Sale(float f)
        {
            // f is a fraction: 0.25 shows as x25%.
            SaleText.text = "x" + f * 100 + "%";
            SaleActivate(true);
        }

        public void SaleActivate(bool val)
        {
            SaleText.transform.gameObject.SetActive(val);
        }
        public void OnPurchaseButtonPressed()
        {
            GetComponent<PlaySound>().Play("Button");
            var controller = PuzzleMatchManager.instance.IapManager.controller;
            if (controller != null)
            {
                controller.InitiatePurchase(cachedItem.storeId);
                buyCoinsPopup.OpenLoadingPopup();
            }
            
            DalnoRa.Core.AnalyticsAll.instance.store_item_click(UnityEngine.Analytics.StoreType.Premium, cachedItem.storeId);
        }
    }
}
