using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// The coins shop.
    /// </summary>
    public class BuyCoinsPopup : Popup
    {
        public void OpenLoadingPopup()
        {
            parentScene.OpenPopup<LoadingPopup>("LoadingPopup");
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
