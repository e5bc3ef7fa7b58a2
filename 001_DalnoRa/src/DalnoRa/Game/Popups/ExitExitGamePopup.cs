using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// Asks the player whether to leave the game.
    /// </summary>
    public class ExitExitGamePopup : Popup
    {
        public void OnExitButtonPressed()
        {
            Application.Quit();
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
