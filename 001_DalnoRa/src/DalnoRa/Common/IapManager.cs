/*
 * Registers every store id from the game configuration's item lists with Unity Purchasing at Start
 * and keeps the controller and extensions that the store hands back. The store then calls
 * ProcessPurchase for each bought product. On device builds it checks the receipt first, then
 * matches the id against the configuration lists in a fixed order, grants the goods through the
 * manager's systems and Variables, and reports the purchase. At the end of the frame it closes the
 * loading popup, as it also does after a failed purchase.
 */
using System;
using System.Collections;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

namespace DalnoRa.Common
{
    /// <summary>
    /// Sets up the store with the products of the game configuration, gives the popups its
    /// controller to start purchases with, and grants what a paid product gives.
    /// </summary>
    public class IapManager : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Stays null until OnInitialized runs, and stays null if initialization fails.
        /// </summary>
        public IStoreController controller;
        private IExtensionProvider extensions;

        private void Start()
        {
            var config = PuzzleMatchManager.instance.gameConfig;
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            // Every list except subscriptionItem is registered as consumable, so its products can
            // be bought again and again.
            foreach (var item in config.iapItems)
            {
                builder.AddProduct(item.storeId, ProductType.Consumable);
            }
            foreach (var item in config.saleItem)
            {
                builder.AddProduct(item.storeId, ProductType.Consumable);
            }
            foreach (var item in config.safeItem)
            {
                builder.AddProduct(item.storeId, ProductType.Consumable);
            }
            foreach (var item in config.spinWheelItem)
            {
                builder.AddProduct(item.storeId, ProductType.Consumable);
            }
            foreach (var item in config.subscriptionItem)
            {
                builder.AddProduct(item.storeId, ProductType.Subscription);
            }
            // Initialization is asynchronous: the store answers later through OnInitialized or
            // OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }

        public void RestoreButtonClick()
        {
            // The result of the restore is only logged here.
            extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("restore purchases: " + result));
        }

        public void OnInitialized(IStoreController storeController, IExtensionProvider extensionProvider)
        {
            controller = storeController;
            extensions = extensionProvider;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("store not available: " + error);
        }

        /// <summary>
        /// A paid product: grants what it gives, logs the purchase and reports it.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            var product = e.purchasedProduct;
            var id = product.definition.id;
            var manager = PuzzleMatchManager.instance;
            var config = manager.gameConfig;
            TypePurchased type;
            TransactionContext context;
            ItemType itemType;

            // On the device stores the receipt is checked first; a receipt that fails grants nothing.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                try
                {
                    // The validator is built from the store key data and the app identifier;
                    // Validate throws IAPSecurityException for a receipt that does not check out.
                    new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier).Validate(product.receipt);
                }
                catch (IAPSecurityException)
                {
                    Debug.Log("invalid receipt: " + id);
                    // Returning Complete still closes the transaction, so the store does not offer
                    // this purchase to ProcessPurchase again.
                    return PurchaseProcessingResult.Complete;
                }
            }

            // Ids are matched in this order: coin packs, the first two sale items, then the first
            // safe, spin wheel and subscription items. Any further entries in those lists are
            // registered in Start but fall into the unknown branch.
            var pack = config.iapItems.Find(x => x.storeId == id);
            if (pack != null)
            {
                // A coins pack of the shop, with the boosters its row shows.
                manager.coinsSystem.BuyCoins(pack.numCoins);
                Variables.EnergyBallTotal += pack.EnergyBall;
                Variables.RocketHorizontalTotal += pack.RocketG;
                Variables.BackTotal += pack.Back;
                Variables.LightningTotal += pack.Lightning;
                type = TypePurchased.coinspack;
                context = TransactionContext.store;
                itemType = ItemType.store;
            }
            else if (id == config.saleItem[0].storeId)
            {
                // The first sale adds 30 minutes of infinite lives, as its popup shows.
                manager.coinsSystem.BuyCoins(config.saleItem[0].numCoins);
                Variables.SaleBuy = true;
                manager.livesSystem.TimeInfinite();
                type = TypePurchased.sale;
                context = TransactionContext.sale1;
                itemType = ItemType.sale;
            }
            else if (id == config.saleItem[1].storeId)
            {
                manager.coinsSystem.BuyCoins(config.saleItem[1].numCoins);
                type = TypePurchased.sale;
                context = TransactionContext.sale2;
                itemType = ItemType.sale;
            }
            else if (id == config.safeItem[0].storeId)
            {
                // The safe gives the largest package it has reached, as its popup shows, and
                // starts a new cycle empty.
                var coins = Variables.SafeCoinsPackage1;
                context = TransactionContext.safe1;
                // The amount paid is a package value, not the safe's own count. A safe holding at
                // least the second package's amount pays that package and is reported as safe2; a
                // lower count pays the first package and is reported as safe1.
                if (SafeSystem.coins >= Variables.SafeCoinsPackage2)
                {
                    coins = Variables.SafeCoinsPackage2;
                    context = TransactionContext.safe2;
                }
                manager.coinsSystem.BuyCoins(coins);
                manager.safeSystem.TimeUp();
                manager.safeSystem.RemoveCoins();
                // FindObjectOfType finds only active objects, so the popup is refreshed only when
                // it is on screen.
                var safePopup = FindObjectOfType<SafePopup>();
                if (safePopup != null)
                {
                    safePopup.Upgrade();
                }
                type = TypePurchased.safe;
                itemType = ItemType.safe;
            }
            else if (id == config.spinWheelItem[0].storeId)
            {
                // Sets the remaining x3 spins to the maximum rather than adding to them.
                Variables.TotalSpinX3 = Variables.MaxSpinX3;
                var spinWheelPopup = FindObjectOfType<SpinWheelPopup>();
                if (spinWheelPopup != null)
                {
                    spinWheelPopup.OnHandleBuyX3();
                }
                type = TypePurchased.spinX3;
                context = TransactionContext.spinWheel;
                itemType = ItemType.spinWheel;
            }
            else if (id == config.subscriptionItem[0].storeId)
            {
                // The VIP subscription: infinite lives, and the ball shop opens.
                Variables.VipBuyStatus = true;
                manager.livesSystem.RefillLives();
                type = TypePurchased.subscription;
                context = TransactionContext.vip;
                itemType = ItemType.vip;
            }
            else
            {
                // An id that matches no list is logged and completed without granting or reporting
                // anything.
                Debug.Log("unknown product: " + id);
                return PurchaseProcessingResult.Complete;
            }

            // Both sale branches reach this step.
            if (type == TypePurchased.sale)
            {
                // A paid sale ends the offer.
                Variables.SaleActivate = false;
                manager.saleSystem.TimerSaleStop();
            }

            // localizedPrice is a decimal in the store's local currency. The purchase log and
            // iap_transaction take it as a float, while transaction gets the decimal with its ISO
            // currency code.
            var price = product.metadata.localizedPrice;
            AboutPurchased.Instance.addPurchasedInfo(DateTime.Now, (float)price, Variables.LevelNeedPlay, id, type);
            AnalyticsAll.instance.iap_transaction(context, (float)price, id, Variables.LevelNeedPlay, itemType);
            AnalyticsAll.instance.transaction(id, price, product.metadata.isoCurrencyCode);
            Debug.Log("purchased: " + id);
            // The close waits inside the coroutine; ProcessPurchase itself returns Complete right
            // away.
            StartCoroutine(CloseLoadingPopup());
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            // A failed or cancelled purchase grants nothing but still closes the loading popup.
            Debug.Log("purchase failed: " + product.definition.id + " (" + reason + ")");
            StartCoroutine(CloseLoadingPopup());
        }

        /// <summary>
        /// The popups open the loading popup after they start the purchase, so it is closed at the
        /// end of the frame of the store's answer.
        /// </summary>
        private IEnumerator CloseLoadingPopup()
        {
            yield return new WaitForEndOfFrame();
            // Only a BuyCoinsPopup found at the end of the frame has its loading popup closed; if
            // none is found, nothing is closed.
            var buyCoinsPopup = FindObjectOfType<BuyCoinsPopup>();
            if (buyCoinsPopup != null)
            {
                buyCoinsPopup.CloseLoadingPopup();
            }
        }
    }
}
