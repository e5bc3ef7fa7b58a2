using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.UI;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup asks the player to like the game's social page, for a reward of coins. Once done,
    /// the home button for it goes away.
    /// </summary>
    public class FbLikePopup : Popup
    {
        [SerializeField] private Text coinsText;

        public override void Start()
        {
            base.Start();
            coinsText.text = "+" + Variables.FbCoins;
        }

        public void OnLikeButtonPressed()
        {
            FbLike.instance.FBopen();
            Variables.FbDone = true;
            PuzzleMatchManager.instance.coinsSystem.BuyCoins(Variables.FbCoins);
            AnalyticsAll.instance.like_facebook();
            if (FbButton.instance != null)
            {
                FbButton.instance.Set(false);
            }
            Close(true);
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
