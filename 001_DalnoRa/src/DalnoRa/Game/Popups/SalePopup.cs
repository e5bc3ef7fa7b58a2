/*
 * Shows a sale offer for one of two entries in gameConfig.saleItem, chosen by the serialized Type
 * field. Start fills in the price, and while the popup is enabled the sale system's countdown
 * keeps the time label current. The buy button starts an in-app purchase for the same entry's
 * store id.
 */
using System;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups {
	public class SalePopup : Popup {

		enum type {
			sale1,
			sale2
		}
		/// <summary>
		/// Type picks the saleItem index in Set and OnButtonPressed: sale1 uses index 0 and sale2
		/// uses index 1. Only sale1 fills the min label in Start.
		/// </summary>
		[SerializeField] private type Type = type.sale1;

		[SerializeField] private Text price;
		[SerializeField] private Text priceOld;
		[SerializeField] private Text time;
		[SerializeField] private Text min;
		
		private Popup loadingPopup;

		public override void Start () {
			base.Start ();
			if(Type == type.sale1)
				min.text = "+30 " + LocalizationSupport.GetString("min");
			Set ();
		}
		
		protected override void OnEnable () {
			base.OnEnable ();
			// Paired with the Unsubscribe in OnDisable, so the countdown handlers are attached
			// only while the popup is enabled.
			PuzzleMatchManager.instance.saleSystem.Subscribe(OnLivesCountdownUpdated,OnLivesCountdownFinished);
		}

		protected override void OnDisable () {
			base.OnDisable ();
			PuzzleMatchManager.instance.saleSystem.Unsubscribe(OnLivesCountdownUpdated,OnLivesCountdownFinished);
		}
		
		private  void OnLivesCountdownUpdated(TimeSpan timeSpan) {
			// The hours field is shown only when it is nonzero: 1h 5m 3s gives "01:05:03", while
			// 4m 9s gives "04:09".
			if(timeSpan.Hours !=0)
				time.text = String.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
			else
				time.text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
		}

		private void OnLivesCountdownFinished () {
		}
		public void Set () {
			price.text = "-";
			if(Type == type.sale1){
				price.text =  LocalizedPrice.GetLocalizedPriceStringe(PuzzleMatchManager.instance.gameConfig.saleItem[0].storeId);
			}
			else {
				price.text =  LocalizedPrice.GetLocalizedPriceStringe(PuzzleMatchManager.instance.gameConfig.saleItem[1].storeId);
				// The old price is the localized price times 1.7, rounded up to a whole number and
				// followed by the ISO code. For example, 2.99 gives 5.083, which becomes "6 USD".
				priceOld.text = (int)Math.Ceiling(LocalizedPrice.GetlLocalizedPrice(PuzzleMatchManager.instance.gameConfig.saleItem[1].storeId) * 1.7m) + " " +  LocalizedPrice.GetIsoCurrencyCode(PuzzleMatchManager.instance.gameConfig.saleItem[1].storeId);
			}
		}

		public void OnButtonPressed() {
			if(Type == type.sale1)
				buy (PuzzleMatchManager.instance.gameConfig.saleItem[0].storeId);
			else
				buy (PuzzleMatchManager.instance.gameConfig.saleItem[1].storeId);
		}
		
		public void OnCloseButtonPressed () {
			Close(true);
		}

		private void buy(string id) {
			var controller = PuzzleMatchManager.instance.IapManager.controller;

			// When the IAP controller is null, the purchase is not started and the press does
			// nothing.
			if (controller != null) {
				controller.InitiatePurchase (id);
				OpenLoadingPopup();
			}
		}
		
		public void OpenLoadingPopup () {
		}

		public void CloseLoadingPopup () {
		}
	}
}
