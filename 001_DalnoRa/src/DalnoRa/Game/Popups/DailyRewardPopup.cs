/*
 * Grants one day's reward, chosen by the public day field, when the reward button is pressed. Day
 * 1 goes through the coin system, and days 2 to 7 each add a set amount to one stored item total.
 * Each grant is reported to analytics before the popup closes. Awake publishes the instance in a
 * static field, and day must be set before the button is pressed.
 */
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using DalnoRa.Game.Common;
using UnityEngine.Analytics;

namespace DalnoRa.Game.Popups {
    /// <summary>
    /// This popup grants the player the reward for the current day.
    /// </summary>
    public class DailyRewardPopup : Popup {
        public static DailyRewardPopup instance;
        /// <summary>
        /// Expected in 1..7. If it is left at 0 or set to any other value, OnButtonPressed grants
        /// nothing and the popup stays open.
        /// </summary>
        public int day = 0;

        protected override void Awake() {
            // The static is set before base.Awake runs, so code reached from the base setup can
            // already see it. A later popup's Awake overwrites it.
            instance = this;
            base.Awake();
        }

        /// <summary>
        /// Called when the player presses the reward button.
        /// </summary>
        public void OnButtonPressed() {

            // Every branch runs in the same order: raise the stored total, report item_acquired
            // with the new total as the balance, then close. For example, BackTotal 2 with
            // Day3BackAmount 1 is reported as amount 1 and total 3.
            if(day == 1) {
                // Coins go through the coin system instead of a direct add, and the reported
                // balance is read from Variables.TotalCoins after the call.
                PuzzleMatchManager.instance.coinsSystem.BuyCoins(Variables.Day1CoinsAmount);
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.dailyReward, Variables.Day1CoinsAmount, ItemId.Coins.ToString(), Variables.TotalCoins, Variables.LevelNeedPlay, ItemType.coins);
                Close();
            } else if(day == 2) {
                Variables.RocketHorizontalTotal += Variables.Day2RocketGAmount;
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.dailyReward, Variables.Day2RocketGAmount, (DalnoRa.Core.ItemId.RocketHorizontal.ToString()), Variables.RocketHorizontalTotal, Variables.LevelNeedPlay, DalnoRa.Core.ItemType.Booster);
                Close();
            } else if (day == 3) {
                Variables.BackTotal += Variables.Day3BackAmount;
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.dailyReward, Variables.Day3BackAmount, (DalnoRa.Core.ItemId.Back.ToString()), Variables.BackTotal, Variables.LevelNeedPlay, DalnoRa.Core.ItemType.Booster);
                Close();
            }else if (day == 4) {
                Variables.LightningTotal += Variables.Day4LightningAmount;
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.dailyReward, Variables.Day4LightningAmount, (DalnoRa.Core.ItemId.Lightning.ToString()), Variables.LightningTotal, Variables.LevelNeedPlay, DalnoRa.Core.ItemType.Booster);
                Close();
            }else if (day == 5) {
                Variables.EnergyBallTotal += Variables.Day5EnergyBallAmount;
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.dailyReward, Variables.Day5EnergyBallAmount, (DalnoRa.Core.ItemId.EnergyBall.ToString()), Variables.EnergyBallTotal, Variables.LevelNeedPlay, DalnoRa.Core.ItemType.Booster);
                Close();
            } else if (day == 6) {
                Variables.x2Total += Variables.Day6x2Amount;
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.dailyReward, Variables.Day6x2Amount, (DalnoRa.Core.ItemId.x2.ToString()), Variables.x2Total, Variables.LevelNeedPlay, DalnoRa.Core.ItemType.Booster);
                Close();
            }else if (day == 7) {
                Variables.BombTotal += Variables.Day7BombAmount;
                // Day 7 adds to BombTotal but reports the item as Bomb3Lines with the
                // afterGameItem type, where days 2 to 6 report Booster.
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.dailyReward, Variables.Day7BombAmount, (DalnoRa.Core.ItemId.Bomb3Lines.ToString()), Variables.BombTotal, Variables.LevelNeedPlay, DalnoRa.Core.ItemType.afterGameItem);
                Close();
            } 
        }

        /// <summary>
        /// Called when the player presses the close button.
        /// </summary>
        public void OnCloseButtonPressed() {
            // Closing here grants nothing for the day.
            Close();
        }
    }

}
