// Purchases: the coins shop and the store's answer (unpaid unless the test pays; a paid one is
// refused at the receipt check).
using System.IO;
using System.Linq;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace DalnoRa.Tests
{
    public class PurchaseTests : GameTest
    {
        /// Home with no lives and too few coins for a refill: the refill opens the coins shop.
        void OpenCoinsShop()
        {
            StartGame();
            Type("tap AcceptButton", "tap OnCloseButtonPressed");
            Variables.TotalLives = 0;
            Type("tap OnPlayBoosterButtonPressed", "tap OnRefillButtonPressed");
            Assert.Equal("BuyCoinsPopup(Clone)", Commands.OpenPopups(out _).Last().name);
        }

        [Fact]
        public void TheShopListsThePacksAndARefusedPurchaseGrantsNothing()
        {
            OpenCoinsShop();
            Assert.Equal(6, GameObject.Find("IapRows").transform.childCount);
            Assert.Equal("$0.99", GameObject.Find("BuyButton3").transform.Find("priceText").GetComponent<UnityEngine.UI.Text>().text);
            Type("tap BuyButton3");
            Assert.True(Logged("purchase failed: com.example.tilesballs.coins3 (PaymentDeclined)"));
            Assert.Equal(300, Variables.TotalCoins);
            Assert.Equal(0, Variables.EnergyBallTotal);
            Assert.Empty(AboutPurchased.Instance.purchasedInfo.iapdata);
            Assert.False(Logged("iap_transaction"));
            // The loading popup is closed on the answer.
            Assert.Equal("BuyCoinsPopup(Clone)", Commands.OpenPopups(out _).Last().name);
        }

        [Fact]
        public void EveryPaidProductIsRefusedAtTheReceiptCheck()
        {
            // An empty purchase log file reads as an empty log.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(Application.persistentDataPath + "/PurchasedInfo.json", "");
            StartGame();
            var config = PuzzleMatchManager.instance.gameConfig;
            var ids = config.iapItems.Concat(config.saleItem).Concat(config.safeItem).Concat(config.spinWheelItem).Concat(config.subscriptionItem).Select(i => i.storeId).ToList();
            foreach (string id in ids)
            {
                StandInStore.PayNextPurchase = true;
                PuzzleMatchManager.instance.IapManager.controller.InitiatePurchase(id);
                Assert.True(Logged("invalid receipt: " + id));
            }
            Assert.Equal(300, Variables.TotalCoins);
            Assert.False(Variables.VipBuyStatus);
            Assert.Equal(0, Variables.TotalSpinX3);
            Assert.Empty(AboutPurchased.Instance.purchasedInfo.iapdata);
            Assert.False(Logged("iap_transaction"));
        }
    }
}
