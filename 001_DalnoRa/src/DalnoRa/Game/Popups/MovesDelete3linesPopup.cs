using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup is shown when the player runs out of moves (extra moves are offered) or the tiles
    /// reach the bottom line (the bomb that clears three lines is offered, from the bombs owned or
    /// for coins). Buying continues the level; declining loses it. The level's stopwatch stands
    /// still while the popup is open.
    /// </summary>
    public class MovesDelete3linesPopup : Popup
    {
        [SerializeField] private GameObject movesGroup;
        [SerializeField] private GameObject bombGroup;
        [SerializeField] private Text costText;

        private GameScene gameScene;
        private RebirthType rebirthType;

        public override void Start()
        {
            base.Start();
            Stopwatch.StopS();
            movesGroup.SetActive(rebirthType == RebirthType.Moves);
            bombGroup.SetActive(rebirthType == RebirthType.Bomb);
            costText.text = Cost().ToString();
        }

        public void SetGameScene(GameScene gameScene, RebirthType type)
        {
            this.gameScene = gameScene;
            rebirthType = type;
        }

        public void OnBuyButtonPressed()
        {
            var coinsSystem = PuzzleMatchManager.instance.coinsSystem;
            if (rebirthType == RebirthType.Bomb && Variables.BombTotal > 0)
            {
                Variables.BombTotal--;
            }
            else if (coinsSystem.AvailableCoins(Cost()))
            {
                coinsSystem.SpendCoins(Cost());
            }
            else
            {
                // Too few coins: the coins shop opens over this popup.
                parentScene.OpenPopup<BuyCoinsPopup>("BuyCoinsPopup");
                return;
            }
            Close(true);
            Stopwatch.StartS();
            gameScene.Continue(rebirthType);
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
            gameScene.OpenLosePopup();
        }

        private int Cost()
        {
            return rebirthType == RebirthType.Bomb ? Variables.BombCost : Variables.ExtraMovesCost;
        }
    }
}
