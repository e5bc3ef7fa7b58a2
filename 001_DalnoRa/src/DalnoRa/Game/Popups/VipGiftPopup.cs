using DalnoRa.Core;
using DalnoRa.Game.Common;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup gives the VIP test as a gift: VIP for VipTime seconds, with the lives refilled for
    /// free and kept full meanwhile.
    /// </summary>
    public class VipGiftPopup : Popup
    {
        public override void Start()
        {
            base.Start();
            // Recorded on display, as VipPopup does for the paid offer.
            Variables.VipTestStatusSee = true;
        }

        public void OnButtonPressed()
        {
            Variables.VipTestStatus = true;
            PuzzleMatchManager.instance.livesSystem.RefillLives();
            Close(true);
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
