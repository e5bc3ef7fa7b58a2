using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.UI;
using UnityEngine;
using UnityEngine.Analytics;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// The coins shop: one row for each coins pack of the game configuration.
    /// </summary>
    public class BuyCoinsPopup : Popup
    {
        [SerializeField] private IapRow iapRowPrefab;
        [SerializeField] private Transform iapRowsParent;

        private LoadingPopup loadingPopup;

        protected override void Awake()
        {
            base.Awake();
            // The popup is kept and reused once closed, so its rows are made only once.
            foreach (var item in PuzzleMatchManager.instance.gameConfig.iapItems)
            {
                var row = Instantiate(iapRowPrefab, iapRowsParent, false);
                row.buyCoinsPopup = this;
                row.Fill(item);
            }
        }

        public override void Start()
        {
            base.Start();
            AnalyticsAll.instance.store_opened(StoreType.Premium);
        }

        public void OpenLoadingPopup()
        {
            parentScene.OpenPopup<LoadingPopup>("LoadingPopup", popup => loadingPopup = popup);
        }

        /// <summary>
        /// Called by the IapManager once the store has answered.
        /// </summary>
        public void CloseLoadingPopup()
        {
            if (loadingPopup != null)
            {
                loadingPopup.Close();
                loadingPopup = null;
            }
        }

        public void OnCloseButtonPressed()
        {
            Close(true);
        }
    }
}
