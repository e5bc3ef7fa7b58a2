using System.Collections.Generic;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.UI;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup is shown before a level starts: the boosters to take into it are chosen here,
    /// and its play button starts the level.
    /// </summary>
    public class StartGamePopup : Popup
    {
        public static StartGamePopup instance;

        /// <summary>
        /// The scene the popup was opened in, kept for the booster buttons.
        /// </summary>
        public BaseScene scene;

        [SerializeField] private Text levelText;
        [SerializeField] private List<BuyBoosterButton> buyBoosterButtons;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Start()
        {
            base.Start();
            scene = parentScene;
            levelText.text = LocalizationSupport.GetString("level") + " " + Variables.LevelNeedPlay;
            foreach (var button in buyBoosterButtons)
            {
                button.Init();
            }
        }

        /// <summary>
        /// Sets which of the boosters placed on the board before the level are chosen.
        /// </summary>
        public void SetBooster(bool energyBall, bool rocketHorizontal, bool rocketVertical)
        {
            PuzzleMatchManager.instance.EnergyBall = energyBall;
            PuzzleMatchManager.instance.RocketHorizontal = rocketHorizontal;
            PuzzleMatchManager.instance.RocketVertical = rocketVertical;
        }

        public void OnPlayButtonPressed()
        {
            Close(true);
            Transition.LoadLevel("GameScene", 1.0f, Color.black);
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
