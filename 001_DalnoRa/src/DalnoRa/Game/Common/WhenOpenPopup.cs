using DalnoRa.Core;
using DalnoRa.Game.Popups;
using UnityEngine;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// Decides what the end of a level opens for the player: after a loss from the configured
    /// level on, the sale offer starts its countdown; after a win, the first offer the player has
    /// reached and not yet seen opens over the win popup (the VIP gift, then the paid VIP once the
    /// gift is over, the spin wheel).
    /// </summary>
    public class WhenOpenPopup : MonoBehaviour
    {
        public static WhenOpenPopup instance;

        public enum EndGame
        {
            Loss,
            Win
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }

        public void openAll(EndGame endGame)
        {
            if (endGame == EndGame.Win)
            {
                OpenOffer(FindObjectOfType<BaseScene>());
                return;
            }
            if (Variables.SaleActivate || Variables.SaleBuy)
            {
                return;
            }
            // The first loss opens the sale from one level, every later loss from another.
            var level = Variables.SaleActivateFirstLossWhether ? Variables.SaleActivateNoFirstLoss : Variables.SaleActivateFirstLoss;
            if (Variables.LevelNeedPlay >= level)
            {
                Variables.SaleActivate = true;
                Variables.SaleActivateFirstLossWhether = true;
                PuzzleMatchManager.instance.saleSystem.TimerSale();
            }
        }

        private void OpenOffer(BaseScene scene)
        {
            var level = Variables.LevelNeedPlay;
            if (!Variables.VipTestStatusSee && level >= Variables.VipLevelActivate)
            {
                scene.OpenPopup<VipGiftPopup>("VipGiftPopup");
            }
            else if (Variables.VipTestStatusSee && !Variables.VipTestStatus && !Variables.VipBuyStatus && !Variables.VipBuyStatusSee)
            {
                scene.OpenPopup<VipPopup>("VipPopup");
            }
            else if (!Variables.SpinWheelSee && level >= Variables.SpinWheelActivateLevel)
            {
                scene.OpenPopup<SpinWheelPopup>("SpinWheelPopup");
            }
        }
    }
}
