using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// Decides what the end of a level opens for the player: after a loss from the configured
    /// level on, the sale offer starts its countdown.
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
            if (endGame != EndGame.Loss || Variables.SaleActivate || Variables.SaleBuy)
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
    }
}
