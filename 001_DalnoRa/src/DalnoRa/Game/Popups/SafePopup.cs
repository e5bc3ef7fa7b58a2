/*
 * Displays the coin safe held by SafeSystem and sells it through in-app purchase. Start calls
 * Upgrade once; it copies the static SafeSystem coins and state, plus the two package thresholds
 * from Variables, then refreshes the panel, text, button, price, progress bar, icon size and
 * package labels from that snapshot. While enabled, the popup listens to safeSystem, but OnChanged
 * only rewrites the countdown. The price shown and the product bought both come from the first
 * safeItem entry of gameConfig.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// Pairs a store product id with a sale value; Serializable lets Unity store it in serialized
    /// data and show it in the inspector.
    /// </summary>
    [System.Serializable]
    public struct SaleSelected
    {
        public string storeId;
        public float saleValue;

        public SaleSelected(string storeId, float saleValue)
        {
            this.storeId = storeId;
            this.saleValue = saleValue;
        }
    }
    public class SafePopup : Popup
    {
        
        [SerializeField] private GameObject coinsPanel;
        [SerializeField] private Text coinsTotalSafe;
        [SerializeField] private Text time;
        [SerializeField] private Text text;
        
        [SerializeField] private GameObject progressBackgroundFake;
        [SerializeField] private GameObject progressPercent;
        
        
        [SerializeField] private GameObject iconCoins2;
        [SerializeField] private GameObject iconCoins3;
        
        [SerializeField] private Text valueCoins2;
        [SerializeField] private Text valueCoins3;

        [SerializeField] private GameObject button;
        [SerializeField] private Text cost;
        
        [SerializeField] private Sprite buttonGreen;
        [SerializeField] private Sprite buttonGray;
        
        /// <summary>
        /// Lower and upper package thresholds, copied in Upgrade; amountCoins3 also counts as a
        /// full bar in Progress.
        /// </summary>
        private int amountCoins2;
        private int amountCoins3;
        
        private int coins;
        private IdDateTime IdDateTime;

        protected override void Awake()
        {
            base.Awake();
            // Set in Awake, so the flag is recorded before Start runs Upgrade.
            Variables.SafeSee=true;
        }

        public override void Start()
        {
            base.Start();
            Upgrade();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Paired with the Unsubscribe in OnDisable, so the handler is registered only while
            // the popup is enabled.
            PuzzleMatchManager.instance.safeSystem.Subscribe(OnChanged);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            PuzzleMatchManager.instance.safeSystem.Unsubscribe(OnChanged);
        }

        /// <summary>
        /// Every helper receives the same snapshot taken in the first four lines, so the visuals
        /// agree with each other even if SafeSystem changes meanwhile.
        /// </summary>
        public void Upgrade()
        {
            amountCoins2 = Variables.SafeCoinsPackage1;
            amountCoins3 = Variables.SafeCoinsPackage2;
            coins = SafeSystem.coins;
            IdDateTime = SafeSystem.idDateTime;
            Coins(coins, coinsPanel, amountCoins2, amountCoins3);
            Text(coins, IdDateTime);
            Button(coins, IdDateTime);
            Cost();
            Progress(coins);
            ZoomIconCoins(iconCoins2, iconCoins3 ,coins, amountCoins2, amountCoins3);
            valueCoinsProgressText(amountCoins2, amountCoins3);
        }

        /// <summary>
        /// Only the countdown text is updated here. One day, 2 h, 3 m and 4 s shows "01:02:03:04";
        /// under an hour it is minutes and seconds: 5 minutes shows "05:00".
        /// </summary>
        private void OnChanged(int numCoins, System.TimeSpan timeSpan, IdDateTime idDateTime)
        {
            if ( timeSpan.Days != 0)
            {
                time.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
            else if (timeSpan.Hours == 0)
            {
                time.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            }
            else if (timeSpan.Days == 0)
            {
                // Reached when Days is 0 and Hours is not; 2 h 3 m 4 s shows "02:03:04".
                time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
        }
        private void Coins(int coins, GameObject coinsPanel, int amountCoins2, int amountCoins3)
        {
            // The larger package is tested first, so a balance reaching both shows the upper
            // amount. With packages 100 and 200, a balance of 250 shows 200, a balance of 150
            // shows 100, and a balance of 50 hides the panel.
            if (coins >= amountCoins3 )
            {
                coinsPanel.SetActive((true));
                coinsTotalSafe.text = amountCoins3.ToString();
            }
            else if (coins >= amountCoins2)
            {
                coinsPanel.SetActive((true));
                coinsTotalSafe.text = amountCoins2.ToString();
            }
            else
            {
                coinsPanel.SetActive((false));
            }
        }

        private void Progress(int coins)
        {
            var progressBackgroundFakeSizeX = progressBackgroundFake.GetComponent<RectTransform>().sizeDelta.x;
            
            // The width scales with coins against the upper package; a 400-wide background with
            // 150 of 300 coins gives 200. The value is not clamped, so balances above amountCoins3
            // give a bar wider than the background.
            var progressPercentSizeX = progressBackgroundFakeSizeX * coins / amountCoins3;
            progressPercent.GetComponent<RectTransform>().sizeDelta = new Vector2(progressPercentSizeX,  progressPercent.GetComponent<RectTransform>().sizeDelta.y);
        }
        private void Text(int coins, IdDateTime IdDateTime)
        {
            if (IdDateTime == IdDateTime.Collect )
            {
                // The literal "7000" in the localized text is swapped for the current lower
                // package amount.
                text.text = LocalizationSupport.GetString("text_0_safe_popup").Replace("7000", amountCoins2.ToString());
            }
            else if (IdDateTime == IdDateTime.Buy && coins < amountCoins3)
            {
                text.text = LocalizationSupport.GetString("text_1_safe_popup");
            }
            else if (IdDateTime == IdDateTime.Buy && coins >= amountCoins2)
            {
                text.text = LocalizationSupport.GetString("text_2_safe_popup");
            }
        }

        /// <summary>
        /// The first argument fills valueCoins2 and the second fills valueCoins3, matching the
        /// order Upgrade passes them.
        /// </summary>
        private void valueCoinsProgressText(int amountCoins1, int amountCoins2)
        {
            valueCoins2.text = amountCoins1.ToString();
            valueCoins3.text = amountCoins2.ToString();
        }
        
        private void Button(int coins, IdDateTime IdDateTime)
        {
            // Collect greys the button and makes it non-interactive, while Buy enables it and
            // turns it green; any other state leaves the button as it was.
            if (IdDateTime == IdDateTime.Collect)
            {
                button.GetComponent<AnimatedButton>().interactable = false;
                button.GetComponent<Image>().sprite = buttonGray;
            }
            else if (IdDateTime == IdDateTime.Buy)
            {
                button.GetComponent<AnimatedButton>().interactable = true;
                button.GetComponent<Image>().sprite = buttonGreen;
            }
        }

        private void Cost()
        {
            // Uses the same storeId as OnButtonPressed, so the displayed price is that of the
            // product actually purchased.
            cost.text = LocalizedPrice.GetLocalizedPriceStringe(PuzzleMatchManager.instance.gameConfig.safeItem[0].storeId);
        }

        private void ZoomIconCoins(GameObject iconCoins2, GameObject iconCoins3 ,int coins, int amountCoins2, int amountCoins3)
        {
            // Only the icon of the highest package reached grows, by 0.1 on each axis per call: a
            // scale of 1 becomes 1.1.
            if (coins >= amountCoins3)
            {
                var icon = iconCoins3.GetComponent<RectTransform>();
                icon.localScale = icon.localScale + new Vector3(0.1f, 0.1f ,0.1f);
            }
            else if (coins >= amountCoins2)
            {
                var icon = iconCoins2.GetComponent<RectTransform>();
                icon.localScale = icon.localScale + new Vector3(0.1f, 0.1f ,0.1f);
            }
        }
        
        
        public void OnButtonPressed()
        {
            var iap = PuzzleMatchManager.instance.IapManager.controller;
            // Without an IAP controller nothing happens; with one, the purchase is started and
            // OpenLoadingPopup runs afterwards.
            if (iap != null)
            { 
                iap.InitiatePurchase(PuzzleMatchManager.instance.gameConfig.safeItem[0].storeId);
                OpenLoadingPopup();
            }
        }

        public void OpenLoadingPopup()
        {
        }

        public void CloseLoadingPopup()
        {
        }
    }
}
