// Purchases: the coins shop, the store's answer (unpaid unless the test pays) and what each paid
// product gives.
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
        public void APaidPackGrantsItsCoinsAndBoostersOnceAndIsLogged()
        {
            // An empty purchase log file reads as an empty log.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(Application.persistentDataPath + "/PurchasedInfo.json", "");
            OpenCoinsShop();
            StandInStore.PayNextPurchase = true;
            Type("tap BuyButton3", "tap BuyButton3");
            Assert.Equal(300 + 6500, Variables.TotalCoins);
            Assert.Equal(2, Variables.EnergyBallTotal);
            Assert.Equal(2, Variables.RocketHorizontalTotal);
            Assert.Equal(1, Variables.BackTotal);
            Assert.Equal(0, Variables.LightningTotal);
            Assert.True(Logged("iap_transaction {transaction_context=store, price=0.99, item_id=com.example.tilesballs.coins3"));
            Assert.True(Logged("transaction {productId=com.example.tilesballs.coins3, amount=0.99, currency=USD}"));
            Assert.Equal("BuyCoinsPopup(Clone)", Commands.OpenPopups(out _).Last().name);
            StartGame();
            IapData logged = AboutPurchased.Instance.purchasedInfo.iapdata.Single();
            Assert.Equal(("com.example.tilesballs.coins3", TypePurchased.coinspack), (logged.storeId, logged.type));
            Assert.Equal(0.99f, AboutPurchased.Instance.allMoney);
        }

        void Pay(string storeId)
        {
            StandInStore.PayNextPurchase = true;
            PuzzleMatchManager.instance.IapManager.controller.InitiatePurchase(storeId);
        }

        [Fact]
        public void EachPaidOfferGivesWhatItsPopupShows()
        {
            StartGame();
            var config = PuzzleMatchManager.instance.gameConfig;
            Variables.TotalLives = 3;
            Pay(config.saleItem[0].storeId);
            Assert.Equal(300 + 3000, Variables.TotalCoins);
            Assert.True(Variables.SaleBuy);
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);

            Pay(config.saleItem[1].storeId);
            Assert.Equal(300 + 3000 + 6000, Variables.TotalCoins);

            PuzzleMatchManager.instance.safeSystem.AddCoins(Variables.SafeCoinsPackage2);
            Pay(config.safeItem[0].storeId);
            Assert.Equal(300 + 9000 + Variables.SafeCoinsPackage2, Variables.TotalCoins);
            Assert.Equal(0, Variables.SafeTotalCoins);
            Assert.True(Logged("transaction_context=safe2"));

            Pay(config.spinWheelItem[0].storeId);
            Assert.Equal(Variables.MaxSpinX3, Variables.TotalSpinX3);

            Pay(config.subscriptionItem[0].storeId);
            Assert.True(Variables.VipBuyStatus);
            Assert.Equal(5, AboutPurchased.Instance.purchasedInfo.iapdata.Count);
        }

        [Fact]
        public void RestoreWithNothingToRestoreGrantsNothing()
        {
            StartGame();
            Type("tap OnCloseButtonPressed", "tap OnSettingsButtonPressed", "tap OnResetPurchasesButtonPressed");
            Assert.True(Logged("restore purchases: True"));
            Assert.False(Variables.VipBuyStatus);
            Assert.Equal(300, Variables.TotalCoins);
        }
    }
}
