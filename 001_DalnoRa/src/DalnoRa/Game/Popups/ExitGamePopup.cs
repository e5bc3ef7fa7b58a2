using System;
using DalnoRa.Core;
using UnityEngine;
using PopupsManager = DalnoRa.Game.Scenes.GameScene;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// The popup that is displayed when the player exit pressed.
    /// </summary>
    public class ExitGamePopup : Popup
    {
        public static event Action OnExitPopupsHide;

        public override void Start()
        {
            base.Start();
            Stopwatch.StopS();
        }

        public void OnPlayButtonPressed()
        {
            OnExitPopupsHide?.Invoke();
            
            // Playing on and closing both restart the stopwatch that is paused while the popup is
            // open.
            Stopwatch.StartS();
            
            Close();
        }

        public void OnExitButtonPressed()
        {
            // Closed first: the scene closes the popup on top of its stack. Analytics reads the
            // stopwatch and counters after the lose popup has been requested.
            Close();
            PopupsManager.Instance.OpenLosePopup();
            AnalyticsAll.instance.level_quit(AppManager.gameManager.LevelPlay,
                                PopupsManager.Instance.haveEnergyBall,
                                PopupsManager.Instance.haveRocketHorizontal,
                                PopupsManager.Instance.haveRocketVertical,
                                PopupsManager.Instance.moves,
                                PopupsManager.Instance.moveAdd,
                                PopupsManager.Instance.bombAdd,
                                PopupsManager.Instance.LightningAdd,
                                PopupsManager.Instance.x2Add,
                                PopupsManager.Instance.BackAdd,
                                Stopwatch.timer);
            // Unlike the other buttons, this one does not raise OnExitPopupsHide.
        }

        public void OnCloseButtonPressed()
        {
            OnExitPopupsHide?.Invoke();
            
            Stopwatch.StartS();
            
            Close();
        }
    }
}
