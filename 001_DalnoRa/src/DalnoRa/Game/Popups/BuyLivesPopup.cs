using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup offers to refill the lives for coins (free while VIP is bought or on test).
    /// </summary>
    public class BuyLivesPopup : Popup
    {
        [SerializeField] private Text costText;

        public override void Start()
        {
            base.Start();
            costText.text = Variables.LivesRefillCost.ToString();
        }

        public void OnRefillButtonPressed()
        {
            var puzzleMatchManager = PuzzleMatchManager.instance;
            if (Variables.VipBuyStatus || Variables.VipTestStatus || puzzleMatchManager.coinsSystem.AvailableCoins(Variables.LivesRefillCost))
            {
                puzzleMatchManager.livesSystem.RefillLives();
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
