/*
 * Runs the fortune-wheel popup. Awake marks the wheel as seen and loads skin sprites. Start picks
 * a turn mode from SpinWheelSetup (paid, ad or both) and shows the matching buttons. A spin can be
 * paid with coins, earned by a finished rewarded video, or taken from the X3 pool, and each path
 * calls SpinWheel.Instance.StartSpin. SpinCompleted then re-enables buttons and switches to the
 * buy button once a pool reaches zero. Spin and coin counts live in the shared static
 * DalnoRa.Core.Variables, and closing the popup reports spin counts to analytics.
 */
using System;
using GarvaVex;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace DalnoRa.Game.Popups {
	/// <summary>
	/// This class represents the wheel fortune popup.
	/// </summary>
	public class SpinWheelPopup : Popup, IRewardedVideoAdListener{
		[SerializeField] private Text totalCoins;
		[SerializeField] private ParticleSystem particle;
		[SerializeField] private GameObject spinBtnPaid;
		[SerializeField] private GameObject spinBtnAd;
		[SerializeField] private GameObject spinBtnBuy;
		[SerializeField] private GameObject spinBtnX3;
		public SpinTurnTimer spinTimer;
		[SerializeField] private Text textBuyComment;
		[SerializeField] private Text textH1;
		public Text paidTurnCostText;
		public Text availableAdSpin;
		private int MaxSpinAd;


		/// <summary>
		/// Snapshot of TotalSpin, taken in Start and refreshed by ActivateSpin. It is sent to
		/// analytics with spinNumber when the popup closes.
		/// </summary>
		private int spinTotal;
		/// <summary>
		/// Filled in Awake by loading every sprite under each SpinWheel/Skins resource folder.
		/// </summary>
		[HideInInspector] public Sprite[] chunkSp, dotSp,circleBorderSp,arrowSp;
		private static SpinWheelPopup _instance;

		protected override void Awake () {
			base.Awake ();
			DalnoRa.Core.Variables.SpinWheelSee = true;
			chunkSp = Resources.LoadAll<Sprite>("SpinWheel/Skins/Chunk");
			dotSp = Resources.LoadAll<Sprite>("SpinWheel/Skins/Dot");
			circleBorderSp = Resources.LoadAll<Sprite>("SpinWheel/Skins/Border");
			arrowSp = Resources.LoadAll<Sprite>("SpinWheel/Skins/BgArrow");
			MaxSpinAd = DalnoRa.Core.Variables.MaxSpin;
		}

		public override void Start () {
			base.Start ();

			// Registers this popup to receive the rewarded-video callbacks implemented below,
			// before any ad can be shown from it.
			Appodeal.setRewardedVideoCallbacks (this);

			// Must run before the switch; otherwise spinTurnType keeps its advertising default.
			SetTurnType ();
			switch (spinTurnType){
				case TurnType.PaidOnly:
					spinBtnPaid.SetActive(true);
					// The cost is shown negated, so a cost of 100 displays as "-100".
					paidTurnCostText.text = (-SpinWheelSetup.Instance.spinTurnCost).ToString();
					spinTimer.gameObject.SetActive(false);
					spinBtnAd.SetActive(false);
					break;
				case TurnType.Both:
					spinBtnPaid.SetActive(true);
					spinBtnAd.SetActive(false);
					spinTimer.gameObject.SetActive(true);
					paidTurnCostText.text = (-SpinWheelSetup.Instance.spinTurnCost).ToString();
					break;
				case TurnType.advertising:
					// Hides everything first, then shows one option. The X3 button appears if X3
					// spins remain, otherwise the ad button if ad spins remain, otherwise the
					// timer and the buy button. For example, TotalSpinX3 0, TotalSpin 2 and
					// MaxSpin 3 show the ad button with "(2/3)".
					SetActiveAllObject(false);
					if (DalnoRa.Core.Variables.TotalSpinX3 > 0) {
						spinBtnX3.SetActive(true);
						availableAdSpin.gameObject.SetActive(true);
						availableAdSpin.text = "(" + DalnoRa.Core.Variables.TotalSpinX3 + "/" + DalnoRa.Core.Variables.MaxSpinX3 + ")";
					} else if (DalnoRa.Core.Variables.TotalSpin > 0) {
						spinBtnAd.SetActive(true);
						availableAdSpin.gameObject.SetActive(true);
						availableAdSpin.text = "(" + DalnoRa.Core.Variables.TotalSpin + "/" + DalnoRa.Core.Variables.MaxSpin + ")";
						}
					else {
						spinTimer.gameObject.SetActive(true);
						spinBtnBuy.SetActive(true);
						textBuyComment.gameObject.SetActive(true);
					}

					break;
			}

			totalCoins.text = DalnoRa.Core.Variables.TotalCoins.ToString();

		
			
			
			spinTotal= DalnoRa.Core.Variables.TotalSpin;

			// The wheel is initialised only after the buttons and counters are set.
			SpinWheel.Instance.Init ();
		}
		
		private void SetActiveAllObject(bool val) {
			spinTimer.gameObject.SetActive(val);
			paidTurnCostText.gameObject.SetActive(val);
			availableAdSpin.gameObject.SetActive(val);
			textH1.gameObject.SetActive(val);
			textBuyComment.gameObject.SetActive(val);
			spinBtnPaid.SetActive(val);
			spinBtnAd.SetActive(val);
			spinBtnBuy.SetActive(val);
			spinBtnX3.SetActive(val);
		}

		protected override void OnEnable () {
			base.OnEnable ();
			PuzzleMatchManager.instance.coinsSystem.Subscribe(OnCoinsChanged);
		}

		protected override void OnDisable () {
			base.OnDisable ();
			PuzzleMatchManager.instance.coinsSystem.Unsubscribe (OnCoinsChanged);
		}

		/// <summary>
		/// Returns the number of coins the player currently has.
		/// </summary>
		public int Coins {
			get { return DalnoRa.Core.Variables.TotalCoins; }
		}

		/// <summary>
		/// Stays advertising when SpinWheelSetup enables neither adTurn nor paidTurn, because
		/// SetTurnType then assigns nothing.
		/// </summary>
		private TurnType spinTurnType = TurnType.advertising;

		private void SetTurnType() {
			if (SpinWheelSetup.Instance.adTurn && SpinWheelSetup.Instance.paidTurn) {
				spinTurnType = TurnType.Both;
			}
			else if (SpinWheelSetup.Instance.paidTurn) {
				spinTurnType = TurnType.PaidOnly;
			}
			else if (SpinWheelSetup.Instance.adTurn) {
				spinTurnType = TurnType.advertising;
				}
				
		}
		
				
		/// <summary>
		/// In advertising mode, this swaps the buy button for the ad button. TotalSpin is refilled
		/// to MaxSpin only when it is 0, so 0/3 becomes 3/3 but 1/3 stays. Other modes only refresh
		/// spinTotal.
		/// </summary>
		public void ActivateSpin() {
			if (spinTurnType == TurnType.advertising) {
				spinBtnBuy.SetActive(false);
				textBuyComment.gameObject.SetActive(false);
				spinBtnAd.GetComponent <AnimatedButton>().interactable = true;
				if (DalnoRa.Core.Variables.TotalSpin == 0) {
					DalnoRa.Core.Variables.TotalSpin = DalnoRa.Core.Variables.MaxSpin;
				}
				spinBtnAd.gameObject.SetActive (true);
				availableAdSpin.gameObject.SetActive (true);
				availableAdSpin.text = "(" + DalnoRa.Core.Variables.TotalSpin + "/" + DalnoRa.Core.Variables.MaxSpin + ")";
			}
			spinTotal = DalnoRa.Core.Variables.TotalSpin;
		}

		public void OnClickPaidSpin () {
			// With fewer coins than the cost nothing happens. On success the paid button stays
			// disabled until SpinCompleted recomputes it.
			if (Coins >= SpinWheelSetup.Instance.spinTurnCost) {
				takeCoins (SpinWheelSetup.Instance.spinTurnCost);
				spinBtnPaid.GetComponent<AnimatedButton>().interactable = false;
				SpinWheel.Instance.StartSpin(TypeSpin.Usual);
			}
		}

		public void OnClickAdSpin() {
			// The button is disabled before the video is shown so it cannot be pressed twice. It
			// is re-enabled here when no video is loaded, or in onRewardedVideoClosed when the
			// video is not finished.
			spinBtnAd.GetComponent<AnimatedButton>().interactable = false;
			if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
				Appodeal.show (Appodeal.REWARDED_VIDEO);
			} else {
				BaseScene parent = parentScene;
				// The "no video" alert opens only when a parent scene exists; either way the
				// button is re-enabled.
				if (parent != null)
				{
					parent.OpenPopup<AlertPopup>("NoVideoPopup", null, false);
				}
				spinBtnAd.GetComponent<AnimatedButton>().interactable = true;
			}
		}

		


		private bool IsPaidTurnPossible()
		{
			return Coins >= SpinWheelSetup.Instance.spinTurnCost;
		}

		public void SpinCompleted(TypeSpin typeSpin = TypeSpin.Usual)
		{
			// In the paid modes, the paid button becomes pressable only if coins still cover the
			// cost. In advertising mode, both spin buttons are re-enabled, and the pool matching
			// typeSpin is checked. When that pool is empty and the buy button is hidden, the buy
			// button is shown and the counter is hidden.
			if (spinTurnType == TurnType.Both) {
				spinBtnPaid.gameObject.SetActive(true);
				spinBtnPaid.GetComponent<AnimatedButton>().interactable = IsPaidTurnPossible();
				}
			else if (spinTurnType == TurnType.PaidOnly){
				spinBtnPaid.GetComponent<AnimatedButton>().interactable = IsPaidTurnPossible();
				}
			else if (spinTurnType == TurnType.advertising) {
				spinBtnAd.GetComponent<AnimatedButton>().interactable = true;
				spinBtnX3.GetComponent<AnimatedButton>().interactable = true;
				if ((typeSpin == TypeSpin.Usual)&&(DalnoRa.Core.Variables.TotalSpin == 0)&&!spinBtnBuy.activeSelf) {
					spinBtnBuy.SetActive (true);
					textBuyComment.gameObject.SetActive (true);
					availableAdSpin.gameObject.SetActive (false);
				}
				if ((typeSpin == TypeSpin.X3)&&(DalnoRa.Core.Variables.TotalSpinX3 == 0)&&!spinBtnBuy.activeSelf){
					spinBtnBuy.SetActive (true);
					textBuyComment.gameObject.SetActive (true);
					availableAdSpin.gameObject.SetActive (false);
				}
			}
		}

		public void addCoins (int val) {
			if(Debug.isDebugBuild)
				Debug.Log ("WIN " + val);
			// Coins are credited through coinsSystem, which also drives OnCoinsChanged. The
			// analytics call then reads the updated TotalCoins.
			PuzzleMatchManager.instance.coinsSystem.BuyCoins(val);
			particle.Play ();
			AnalyticsAll.instance.item_acquired (UnityEngine.Analytics.AcquisitionType.Soft,TransactionContext.spinWheel,val ,DalnoRa.Core.ItemId.Coins.ToString(),DalnoRa.Core.Variables.TotalCoins, DalnoRa.Core.Variables.LevelNeedPlay,ItemType.spinWheel);

		}

		public void takeCoins (int val) {
			PuzzleMatchManager.instance.coinsSystem.SpendCoins(val);
		}

		public void takeAdSpin(int val) {
			// No clamping is done here, and the counter label is rewritten right after the
			// decrement.
			DalnoRa.Core.Variables.TotalSpin -= val;
			availableAdSpin.text = "(" + DalnoRa.Core.Variables.TotalSpin + "/" + DalnoRa.Core.Variables.MaxSpin + ")";
		}

		public void takeAdSpinX3(int val) {
			DalnoRa.Core.Variables.TotalSpinX3 -= val;
			availableAdSpin.text = "(" + DalnoRa.Core.Variables.TotalSpinX3 + "/" + DalnoRa.Core.Variables.MaxSpinX3 + ")";
		}

		/// <summary>
		/// Lazily finds the popup in the scene and caches it. It returns null while no
		/// SpinWheelPopup exists.
		/// </summary>
		public static SpinWheelPopup Instance{
			get{
				if(_instance == null){
					_instance = FindObjectOfType<SpinWheelPopup>();
				}
				return _instance;
			}
		}
		public void onRewardedVideoLoaded(bool isPrecache)
		{
			AnalyticsAll.instance.ad_offer(true,TypeAd.rewardedVideo,FromAd.spinWheel);
		}

		//Called when rewarded video failed to load
		public void onRewardedVideoFailedToLoad()
		{
		}
		//Called when rewarded video is shown
		public void onRewardedVideoShown()
		{
			AnalyticsAll.instance.ad_start(true,TypeAd.rewardedVideo,FromAd.spinWheel);
		}
		//Called when rewarded video closed
		public void onRewardedVideoClosed (bool finished) {
			// A video closed early gives no spin: the ad button is re-enabled and a skip is
			// logged. A finished video is handled by onRewardedVideoFinished.
			if (!finished) {
				spinBtnAd.GetComponent<AnimatedButton>().interactable = true;
				AnalyticsAll.instance.ad_skip(true,TypeAd.rewardedVideo,FromAd.spinWheel);
			}
		}

		public void onRewardedVideoFinished (double amount, string name) {
			// The spin is granted only when the video reports it finished.
			spin ();

			AnalyticsAll.instance.ad_complete(true,TypeAd.rewardedVideo,FromAd.spinWheel);
		}

		public void onRewardedVideoExpired () {
		}

		private void spin() {
			// Consumes one ad spin before spinning. Going from 1 to 0 hides the ad button and
			// starts the cooldown timer but still spins. Going from 3 to 2 just spins. A count
			// below zero starts no spin.
			takeAdSpin (1);

			if (DalnoRa.Core.Variables.TotalSpin == 0) {
				spinBtnAd.gameObject.SetActive (false);
				spinTimer.ActivateTimerNow ();
				spinTimer.gameObject.SetActive (true);
					SpinWheel.Instance.StartSpin(TypeSpin.Usual);
			} else if (DalnoRa.Core.Variables.TotalSpin > 0) {
				SpinWheel.Instance.StartSpin(TypeSpin.Usual);

			}
			// Counts ad-funded spins only; paid and X3 spins do not increment it.
			spinNumber++;
		}
		
		/// <summary>
		/// Handler for when the number of coins changes.
		/// </summary>
		/// <param name="numCoins">The number of coins.</param>
		private void OnCoinsChanged(int numCoins) {
			// "n0" adds culture-specific group separators and no decimals, so 12345 shows as
			// "12,345" in an English culture.
			totalCoins.text = numCoins.ToString("n0");
		}

		public void OnClickX3Spin() {
			spinBtnX3.GetComponent<AnimatedButton>().interactable = false;
			// Consumes one X3 spin before starting an X3 spin. At zero, SpinCompleted later shows
			// the buy button because it is then inactive.
			takeAdSpinX3 (1);

			if (DalnoRa.Core.Variables.TotalSpinX3 == 0) {
				spinBtnBuy.SetActive (true);
				textBuyComment.gameObject.SetActive (true);
				SetActiveAllObject(false);
				spinTimer.gameObject.SetActive (true);
					SpinWheel.Instance.StartSpin(TypeSpin.X3);

			} else if (DalnoRa.Core.Variables.TotalSpinX3 > 0) {
				SpinWheel.Instance.StartSpin(TypeSpin.X3);
			}
		}

		private int spinNumber = 0;

		public void OnCloseButtonPressed() {
			// Sends the ad-spin count together with the spinTotal snapshot before the popup
			// closes.
			AnalyticsAll.instance.howManySpinWheel (spinNumber, spinTotal);
			Close(true);
		}

		public void OnClickBuyX3() {
			var controller = PuzzleMatchManager.instance.IapManager.controller;

			if (controller != null) {
				// Buys the first spinWheelItem entry; nothing happens when the IAP controller is
				// null.
				controller.InitiatePurchase (PuzzleMatchManager.instance.gameConfig.spinWheelItem[0].storeId);
				OpenLoadingPopup();
			}
		}

		public void OnHandleBuyX3(){ 
													
			// Leaves only the X3 button and its counter visible. The counter shows TotalSpinX3 as
			// it is when this runs.
			SetActiveAllObject(false);
			spinBtnX3.SetActive(true);

			availableAdSpin.gameObject.SetActive(true);
			availableAdSpin.text = "(" + DalnoRa.Core.Variables.TotalSpinX3 + "/" + DalnoRa.Core.Variables.MaxSpinX3 + ")";

		}
		public void OpenLoadingPopup () {
		}

		public void CloseLoadingPopup () {
		}

	}

}
