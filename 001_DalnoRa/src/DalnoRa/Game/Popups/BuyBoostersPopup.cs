using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup sells a pack of one booster for coins; the pack size and price come from the
    /// game configuration.
    /// </summary>
    public class BuyBoostersPopup : Popup
    {
        [SerializeField] private Text amountText;
        [SerializeField] private Text costText;

        private BoosterType boosterType;

        public void SetBooster(BoosterType type)
        {
            boosterType = type;
            var config = PuzzleMatchManager.instance.gameConfig;
            amountText.text = "x" + config.ingameBoosterAmount[type];
            costText.text = config.ingameBoosterCost[type].ToString();
        }

        public void OnBuyButtonPressed()
        {
            var puzzleMatchManager = PuzzleMatchManager.instance;
            var amount = puzzleMatchManager.gameConfig.ingameBoosterAmount[boosterType];
            var cost = puzzleMatchManager.gameConfig.ingameBoosterCost[boosterType];
            if (puzzleMatchManager.coinsSystem.AvailableCoins(cost))
            {
                puzzleMatchManager.coinsSystem.SpendCoins(cost);
                var total = ZPlayerPrefs.GetInt(boosterType + "Total") + amount;
                ZPlayerPrefs.SetInt(boosterType + "Total", total);
                ZPlayerPrefs.Save();
                // The pack is bought before the level from the start popup, else in the level.
                var context = parentScene is GameScene ? TransactionContext.inGameBooster : TransactionContext.beforeGameBooster;
                AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, context, amount,
                    boosterType.ToString(), total, Variables.LevelNeedPlay, ItemType.Booster);
                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, context, cost,
                    ItemId.Coins.ToString(), Variables.TotalCoins, Variables.LevelNeedPlay, ItemType.coins);
                Close(true);
            }
            else
            {
                // Too few coins: the coins shop opens instead.
                var scene = parentScene;
                Close(true);
                scene.OpenPopup<BuyCoinsPopup>("BuyCoinsPopup");
            }
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
