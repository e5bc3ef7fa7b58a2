/*
 * Gives the player a one-off gift when the button is pressed: 1000 coins, lives filled by
 * TimeInfinite, and the SaleBuy flag set. It then sends two soft item_acquired events and closes.
 * Start only fills the label with "+30 " in front of the localized "min" string.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    public class GiftPopup : Popup
    {
        [SerializeField] private Text min;

        public override void Start()
        {
            base.Start();
            min.text ="+30 " + LocalizationSupport.GetString("min");
        }

        public void OnButtonPressed()
        {
            var puzzleMatchManager = PuzzleMatchManager.instance;
            // Coins are credited before the coins event below, so Variables.TotalCoins is read
            // after BuyCoins has run.
            puzzleMatchManager.coinsSystem.BuyCoins(1000);
            
            Variables.SaleBuy = true;

            // The lives granted are MaxLives - TotalLives, read before TimeInfinite fills them; for
            // example, a max of 5 with 2 left reports 3.
            var livesGranted = Variables.MaxLives - Variables.TotalLives;
            puzzleMatchManager.livesSystem.TimeInfinite();
            AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.gift,
                livesGranted, ItemId.Lifes.ToString(),
                Variables.MaxLives, Variables.LevelNeedPlay, ItemType.gift);
            
            AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.gift,
                1000, ItemId.Coins.ToString(),
                Variables.TotalCoins, Variables.LevelNeedPlay, ItemType.gift);
            // Close runs last, after both analytics calls, so the popup stays open until the
            // rewards have been reported.
            Close(true);
        }
    }
}
