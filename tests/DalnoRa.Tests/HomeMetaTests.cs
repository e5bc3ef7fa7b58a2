// The home meta systems, run from the home screen: daily reward, lives, ball shop, VIP, safe, sale,
// spin wheel, rewarded-ad coins and the gift.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppodealAds.Unity.Api;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.UI;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace DalnoRa.Tests
{
    /// <summary>
    /// Some tests set the ad SDK flag or the online environment variable. Dispose resets both so
    /// the next test doesn't inherit them, then runs GameTest's own Dispose.
    /// </summary>
    public class HomeMetaTests : GameTest, IDisposable
    {
        /// <summary>
        /// These are the wheel payouts the tests accept: an X3 spin must gain three times one of
        /// them, and an ad spin exactly one of them.
        /// </summary>
        static readonly int[] prizes = { 50, 100, 25, 200, 75, 300, 150, 500 };

        /// A second start, after the first one's daily reward popup was closed and before() ran.
        void Restart(Action before)
        {
            StartGame();
            Type("tap OnCloseButtonPressed");
            // The edits to Variables land after the first start has closed its popup and before
            // the second start, so the second start reads them as the saved state.
            before();
            StartGame();
        }

        static string Top()
        {
            // This returns the name of the last open popup, without the "(Clone)" that Unity adds
            // to instantiated objects, or null when no popup is open.
            return Commands.OpenPopups(out _).Select(p => p.name.Replace("(Clone)", "")).LastOrDefault();
        }

        static string Text(string name)
        {
            return GameObject.Find(name).GetComponent<Text>().text;
        }

        static string[] Week(int startDaysAgo)
        {
            // These are seven invariant-culture day strings starting startDaysAgo days before
            // today. For example, Week(1) is yesterday, today, then five days ahead, which makes
            // today index 1 of the week.
            return Enumerable.Range(0, 7).Select(i => DateTime.Today.AddDays(i - startDaysAgo).ToString(CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void DailyRewardPaysTheDueDayAndCloseGivesNothing()
        {
            StartGame();
            Assert.Equal("Daily7RewardPopup", Top());
            Type("tap OnButtonPressed");
            // On the first start, taking the reward adds the first day's coins on top of the
            // starting coins.
            Assert.Equal(Variables.FirstCoins + Variables.Day1CoinsAmount, Variables.TotalCoins);
            Variables.dayNotificationArray = Week(1);
            StartGame();
            Assert.Equal("Daily7RewardPopup", Top());
            // Because the week began yesterday, index 1, the second day, is the one due and
            // marked.
            Assert.True(Variables.dayNotificationActivationArray[1]);
            Type("tap OnCloseButtonPressed");
            // Closing the popup pays nothing; this is checked by RocketHorizontalTotal staying 0.
            Assert.Equal(0, Variables.RocketHorizontalTotal);
            Variables.dayNotificationArray = Week(2);
            StartGame();
            Type("tap OnButtonPressed");
            // With Week(2), today is index 2, so taking the reward pays the third day's amount
            // into BackTotal.
            Assert.Equal(Variables.Day3BackAmount, Variables.BackTotal);
        }

        [Fact]
        public void TwoDueDaysStartANewWeekWithoutThePopup()
        {
            Restart(() =>
            {
                // No day of a week that began yesterday is marked, so day 0 went unclaimed. The
                // second start must then open a new week from today, with every mark cleared and
                // no popup shown.
                Variables.dayNotificationActivationArray = new bool[7];
                Variables.dayNotificationArray = Week(1);
            });
            Assert.Null(Top());
            Assert.Equal(Week(0), Variables.dayNotificationArray);
            Assert.DoesNotContain(true, Variables.dayNotificationActivationArray);
        }

        [Fact]
        public void NoLivesOpensTheRefillThatSpendsCoins()
        {
            Restart(() =>
            {
                Variables.TotalLives = 0;
                Variables.TotalCoins = 1000;
            });
            Type("tap buttonplus", "tap OnRefillButtonPressed");
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);
            // The refill sets the lives to the maximum and takes its cost from the 1000 coins set
            // above.
            Assert.Equal(1000 - Variables.LivesRefillCost, Variables.TotalCoins);
            Assert.Equal(Variables.MaxLives.ToString(), Text("numLivesText"));
        }

        [Fact]
        public void RefillIsRefusedWhenCoinsAreShort()
        {
            StartGame();
            Variables.TotalLives = 0;
            // The lives are emptied without a restart, and closing the daily popup takes no
            // reward, so the coins are still FirstCoins when the refill is tapped.
            Type("tap OnCloseButtonPressed", "tap OnPlayBoosterButtonPressed", "tap OnRefillButtonPressed");
            Assert.Equal("BuyCoinsPopup", Top());
            Assert.Equal(0, Variables.TotalLives);
            // The refused refill opens the coins shop on top and leaves both lives and coins as
            // they were.
            Assert.Equal(Variables.FirstCoins, Variables.TotalCoins);
        }

        [Fact]
        public void LivesComeBackAfterAVipTestEnds()
        {
            Restart(() =>
            {
                Variables.LevelNeedPlay = Variables.VipLevelActivate;
                Variables.VipTestStatusSee = true;
                Variables.VipTime = 3;
                // This makes the VIP test last 3 seconds and a life return after 2.
                Variables.TimeToNextLife = 2;
            });
            Type("tap VipButton", "tap OnButtonPressed");
            Assert.True(Variables.VipTestStatus);
            Assert.True(GameObject.Find("infinityImage").activeSelf);
            // After the 3-second wait the VIP test has ended, and a life removed now must come
            // back on the normal timer: the 2.5-second wait is just over the 2 set above.
            Type("wait 3");
            Assert.False(Variables.VipTestStatus);
            PuzzleMatchManager.instance.livesSystem.RemoveLife();
            Type("wait 2.5");
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);
        }

        [Fact]
        public void LivesComeBackAfterInfiniteTimeEndedWhileAway()
        {
            Restart(() =>
            {
                Variables.SaleBuy = true;
                // The infinite time is stored as a DateTime.ToBinary string one second in the
                // past, so it ended while the game was closed, and the start clears SaleBuy.
                Variables.InfiniteTimeEnd = DateTime.Now.AddSeconds(-1).ToBinary().ToString();
                Variables.TimeToNextLife = 2;
            });
            Assert.False(Variables.SaleBuy);
            PuzzleMatchManager.instance.livesSystem.RemoveLife();
            Type("wait 2.5");
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);
        }

        [Fact]
        public void APendingLifeUnderASecondAwayComesOnceThenTheNext()
        {
            Restart(() =>
            {
                Variables.TotalLives = Variables.MaxLives - 2;
                Variables.TimeToNextLife = 2;
                // The next life is due half a second after the start, with two lives missing.
                // After 1.5 seconds exactly one has come; 5 seconds more cover the next, at
                // TimeToNextLife 2.
                Variables.NextLifeTime = DateTime.Now.AddSeconds(0.5).ToBinary().ToString();
            });
            Type("wait 1.5");
            Assert.Equal(Variables.MaxLives - 1, Variables.TotalLives);
            Type("wait 5");
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);
        }

        [Fact]
        public void BallShopAfterTheVipGiftBuysSelectsAndUnlocks()
        {
            Restart(() => Variables.VipTestStatusSee = true);
            Type("tap OnShopBallButtonPressed", "tap OnButtonPressed");
            Assert.Equal("VipGiftPopup", Top());
            Type("tap OnButtonPressed", "tap OnShopBallButtonPressed", "tap Ball2");
            Assert.Equal(2, Variables.Ball);
            // Ball 2 costs BallSelectedCoins, and switching back to ball 1, which is already
            // owned, must not charge again.
            Assert.Equal(Variables.FirstCoins - Variables.BallSelectedCoins, Variables.TotalCoins);
            Type("tap Ball1");
            Assert.Equal(1, Variables.Ball);
            // The balance is set to exactly one random pick, so the double tap must end at 0 coins
            // with one item_spent entry in the log, not a negative balance.
            Variables.TotalCoins = Variables.BallRandomCoins;
            // A second tap while the pick runs does not pay again.
            Type("tap OnButtonPressed", "tap OnButtonPressed", "wait 1");
            Assert.Single(Log, l => l.Contains("analytics: item_spent") && l.Contains("ballRandom"));
            Assert.Equal(0, Variables.TotalCoins);
            // The three unlocked balls are ball 1 from the start, ball 2 bought above and the one
            // the random pick gave, which is also the one now selected.
            Assert.Equal(3, Variables.BallActivationArray.Count(b => b));
            Assert.True(Variables.BallActivationArray[Variables.Ball - 1]);
        }

        [Theory]
        [InlineData(null, "BuyCoinsPopup")]
        [InlineData("0", "InternetErroePopup")]
        public void TooFewCoinsForABallOpenTheCoinsShopOrTheOfflineAlert(string online, string popup)
        {
            // A null value removes the variable and leads to the coins shop; "0" leads to the
            // offline alert instead.
            Environment.SetEnvironmentVariable("DALNORA_ONLINE", online);
            Restart(() =>
            {
                Variables.VipBuyStatus = true;
                // The coins are one short of a random pick, so only the first ball stays unlocked,
                // and closing the popup returns to the ball shop.
                Variables.TotalCoins = Variables.BallRandomCoins - 1;
            });
            Type("tap OnShopBallButtonPressed", "tap OnButtonPressed");
            Assert.Equal(popup, Top());
            Assert.Equal(1, Variables.BallActivationArray.Count(b => b));
            Type("tap OnCloseButtonPressed");
            Assert.Equal("ShopBallsPopup", Top());
        }

        [Fact]
        public void VipPopupShowsTheStorePriceAndTheUnpaidPurchaseIsRefused()
        {
            Restart(() =>
            {
                Variables.LevelNeedPlay = Variables.VipLevelActivate;
                Variables.VipBuyStatusSee = true;
            });
            Type("tap VipButton");
            Assert.Equal("VipPopup", Top());
            // The VIP popup shows the price read from the store, and the declined purchase leaves
            // VipBuyStatus false.
            Assert.Equal("$0.99", Text("priceText"));
            Type("tap OnButtonPressed");
            Assert.True(Logged("purchase failed: com.example.tilesballs.vip (PaymentDeclined)"));
            Assert.False(Variables.VipBuyStatus);
        }

        [Fact]
        public void SafeOpensOnceShowsItsTimerAndTheUnpaidPurchaseIsRefused()
        {
            Restart(() =>
            {
                Variables.LevelNeedPlay = Variables.SafeActivateLevel;
                Variables.SafeDateTimeCollect = DateTime.Now.AddMinutes(30).ToString(CultureInfo.InvariantCulture);
            });
            Assert.Equal("SafePopup", Top());
            // The collect time is 30 minutes ahead, so once a moment has passed, the countdown
            // reads 29 minutes and some seconds.
            Assert.StartsWith("29:", Text("time"));
            Assert.StartsWith("29:", Text("coins"));
            Assert.Equal("$0.99", Text("cost"));
            Type("tap OnButtonPressed");
            Assert.True(Logged("purchase failed: com.example.tilesballs.safe (PaymentDeclined)"));
            Type("tap Close");
            StartGame();
            // After the popup is closed, a later start doesn't open it again.
            Assert.Null(Top());
        }

        [Theory]
        [InlineData(7000, IdDateTime.Buy, 7000)]
        [InlineData(100, IdDateTime.Collect, 0)]
        public void SafeBuysWhenCollectingEndsFullElseEmpties(int coins, IdDateTime phase, int kept)
        {
            DateTime end = DateTime.Now.AddSeconds(2);
            Restart(() =>
            {
                Variables.SafeTotalCoins = coins;
                Variables.SafeDateTimeCollect = end.ToString(CultureInfo.InvariantCulture);
                // The buy window ends SafeTimeSpanTimeBuy days after collecting ends, so it is
                // still open when collecting ends two seconds from now.
                Variables.SafeDateTimeBuy = end.AddDays(Variables.SafeTimeSpanTimeBuy).ToString(CultureInfo.InvariantCulture);
            });
            Assert.Equal(IdDateTime.Collect, SafeSystem.idDateTime);
            // The safe's dates are wall-clock strings, which engine frames don't advance, so real
            // time has to pass. The test sleeps until 100 ms after the end and never for a
            // negative time, then one Step lets the safe notice.
            Thread.Sleep(Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds + 100));
            Engine.Step();
            Assert.Equal(phase, SafeSystem.idDateTime);
            // With 7000 coins the safe moves to Buy and keeps them; with 100 it starts collecting
            // again, emptied to 0.
            Assert.Equal(kept, Variables.SafeTotalCoins);
            StartGame();
            // The phase read on a new start is the same one, so it was saved.
            Assert.Equal(phase, SafeSystem.idDateTime);
        }

        [Fact]
        public void SaleAfterALossCountsDownAndItsUnpaidPurchaseIsRefused()
        {
            Restart(() =>
            {
                Variables.LevelNeedPlay = Variables.SaleActivateFirstLoss;
                Variables.SaleActivateTime = 3;
            });
            // The sale button is absent before the loss and appears only after openAll reports
            // one.
            Assert.Null(GameObject.Find("SaleButton"));
            WhenOpenPopup.instance.openAll(WhenOpenPopup.EndGame.Loss);
            Type("tap SaleButton");
            Assert.Equal("Sale150Popup", Top());
            Type("tap OnButtonPressed", "wait 3");
            Assert.True(Logged("purchase failed: com.example.tilesballs.sale1 (PaymentDeclined)"));
            // After the 3-second sale time has run out, the sale is off and its button is gone
            // again.
            Assert.False(Variables.SaleActivate);
            Assert.Null(GameObject.Find("SaleButton"));
        }

        [Fact]
        public void SpinWheelPaysAdAndX3SpinsOrSaysNoVideo()
        {
            Restart(() => Variables.TotalSpinX3 = 1);
            Type("tap OnSpinButtonPressed", "tap OnClickX3Spin", "wait 5");
            // The X3 spin must gain three times one of the wheel's prizes over the starting coins.
            Assert.Contains(Variables.TotalCoins - Variables.FirstCoins, prizes.Select(p => p * 3));
            int coins = Variables.TotalCoins;
            Type("tap OnClickAdSpin");
            // No video is loaded yet, so the ad spin opens the no-video popup instead of spinning.
            Assert.Equal("NoVideoPopup", Top());
            Appodeal.StandInLoaded = true;
            Type("tap OnCloseButtonPressed", "tap OnClickAdSpin", "wait 5");
            // With videos reported loaded, the ad spin pays exactly one prize and uses one of the
            // MaxSpin spins.
            Assert.Contains(Variables.TotalCoins - coins, prizes);
            Assert.Equal(Variables.MaxSpin - 1, Variables.TotalSpin);
            // A video skipped after the tap gives the button back.
            var adButton = GameObject.Find("spinBtnAd").GetComponent<AnimatedButton>();
            adButton.interactable = false;
            SpinWheelPopup.Instance.onRewardedVideoClosed(false);
            Assert.True(adButton.interactable);
        }

        [Fact]
        public void SpentSpinsComeBackWhenTheTimerEnds()
        {
            Restart(() =>
            {
                Variables.TotalSpin = 0;
                Variables.DateAcivateSpin = DateTime.Now.AddSeconds(-1).ToString(CultureInfo.InvariantCulture);
            });
            Type("tap SpinButtonAdv");
            // The spin timer already ran out before the start, so opening the wheel restores every
            // spin and the label shows the full count.
            Assert.Equal(Variables.MaxSpin, Variables.TotalSpin);
            Assert.Equal("(3/3)", Text("availableAdSpin"));
        }

        [Fact]
        public void RewardedAdButtonPaysAfterASkippedVideoAndAfterTheSpinWheel()
        {
            Appodeal.StandInLoaded = true;
            Restart(() => Variables.LevelNeedPlay = Variables.RewardedVideoLevelActivate);
            // The wheel took the video callbacks while it was open.
            Type("tap SpinButtonAdv", "tap OnCloseButtonPressed");
            var button = GameObject.Find("RewardedAdButton").GetComponent<RewardedAdButton>();
            // A video is playing (the stand-in's videos always finish), then the player skips it.
            typeof(RewardedAdButton).GetField("status", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(button, true);
            button.onRewardedVideoClosed(false);
            Type("tap RewardedAdButton", "wait 1");
            // Even after the skip and the wheel's use of the callbacks, the button pays
            // RewardedVideoCoinsMax.
            Assert.Equal(Variables.FirstCoins + Variables.RewardedVideoCoinsMax, Variables.TotalCoins);
        }

        [Fact]
        public void GiftReportsTheLivesItFills()
        {
            Restart(() =>
            {
                Variables.TotalLives = Variables.MaxLives - 5;
                // The last visit is LongReturn days back, which brings up the gift; it fills the 5
                // missing lives and logs amount=5.
                Variables.EntryTime = DateTime.Now.AddDays(-Variables.LongReturn).ToString(CultureInfo.InvariantCulture);
            });
            Type("tap OnButtonPressed");
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);
            Assert.True(Logged("transaction_context=gift, amount=5, item_id=Lifes"));
        }

        [Fact]
        public void AVisitSavedUnderOneCultureIsReadUnderAnother()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // The first start runs under de-DE and the second under en-US, so anything saved with
            // culture-dependent formatting is read back under another culture.
            Restart(() => CultureInfo.CurrentCulture = new CultureInfo("en-US"));
            // The test's own culture is put back before the check, and no exception may appear in
            // the log.
            CultureInfo.CurrentCulture = culture;
            Assert.DoesNotContain(Log, l => l.Contains("Exception"));
        }

        void IDisposable.Dispose()
        {
            Appodeal.StandInLoaded = null;
            Environment.SetEnvironmentVariable("DALNORA_ONLINE", null);
            Dispose();
        }
    }
}
