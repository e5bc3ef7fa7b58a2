using DalnoRa.Core;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup tells the player that every level has been passed.
    /// </summary>
    public class AllLevelsPassedPopup : Popup
    {
        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
