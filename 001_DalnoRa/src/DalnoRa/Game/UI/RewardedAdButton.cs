using System.Collections;
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using UnityEngine.Analytics;

namespace DalnoRa.Game.UI {
    /// <summary>
    /// This is the component that controls the behaviour of the rewarded ad button.
    /// </summary>
    public class RewardedAdButton : MonoBehaviour, IRewardedVideoAdListener {

        [SerializeField]
        private GameObject button; // The ad button.

        private Animator animator;

        /// <summary>
        /// True from the moment an ad is shown until its coins are granted or the video fails or is
        /// skipped; blocks a second show and stops check from re-showing the button meanwhile.
        /// </summary>
        private bool status;

        [SerializeField]
        private bool activate;
        
        private void Awake() {
            animator = GetComponent<Animator>();
        }

        private void Start()
        {

            // At start, callbacks are registered only when activate is set.
            if(activate){
                Appodeal.setRewardedVideoCallbacks(this);
                check();
            }

           
        }

        /// <summary>
        /// This method is called when the ad button is pressed.
        /// </summary>
        public void OnButtonPressed() {

            if(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO) && !status){
                status = true;
                // The spin wheel popup takes the callbacks while it is open; they come back here.
                Appodeal.setRewardedVideoCallbacks(this);
                Appodeal.show(Appodeal.REWARDED_VIDEO);
            }else{
                button.SetActive(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
            }
           
           
        }

        private void check(){

            // Shown only from the activation level on, while allMoney is 0, and only with a loaded
            // ad.
            if(Variables.LevelNeedPlay >= Variables.RewardedVideoLevelActivate && AboutPurchased.Instance.allMoney == 0){
                if(!status){
                    button.SetActive(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
                }
            }else{
                 button.SetActive(false);
            }

           
        }

        /// <summary>
        /// This method is called when the ad has been loaded.
        /// </summary>
        public void onRewardedVideoLoaded(bool isPrecache)
        {
           
            check();
            AnalyticsAll.instance.ad_offer(true, TypeAd.rewardedVideo, FromAd.rewardedButtom);
        }

        public void onRewardedVideoFailedToLoad()
        {
            status = false;
        }

        public void onRewardedVideoShown()
        {
            AnalyticsAll.instance.ad_start(true, TypeAd.rewardedVideo, FromAd.rewardedButtom);
        }

        public void onRewardedVideoClosed(bool finished)
        {
            if(!finished){
                status = false;
                AnalyticsAll.instance.ad_skip(true, TypeAd.rewardedVideo, FromAd.rewardedButtom);
            }
        }

        public void onRewardedVideoFinished(double amount, string name)
        {
           
            animator.Play("RewardVideo");
            // Started by name, so renaming finishAnimator breaks this call without a compile
            // error.
            StartCoroutine("finishAnimator");
            
            AnalyticsAll.instance.ad_complete(true, TypeAd.rewardedVideo, FromAd.rewardedButtom);
        }
        
        public void onRewardedVideoExpired()
        {
        }

        IEnumerator finishAnimator()
        {

            // Coins are granted 0.7 seconds after the RewardVideo animation starts.
            yield return new WaitForSeconds(0.7f);
            int coins;
            
            // The first completed ad pays the maximum; the flag makes later ones random.
            if(!Variables.RewardedVideoCoinsUsedFirst){
                coins = Variables.RewardedVideoCoinsMax;
                PuzzleMatchManager.instance.coinsSystem.BuyCoins(coins);
                Variables.RewardedVideoCoinsUsedFirst = true;
            }else{
                // Unity's integer Random.Range excludes its upper bound, so the +1 makes Max
                // reachable: Min 10 and Max 50 give 10 to 50 inclusive.
                coins = Random.Range(Variables.RewardedVideoCoinsMin, Variables.RewardedVideoCoinsMax+1);
                PuzzleMatchManager.instance.coinsSystem.BuyCoins(coins);
            }
            status = false;
            AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.rewardedVideo, coins, ItemId.Coins.ToString(),Variables.TotalCoins, Variables.LevelNeedPlay, ItemType.coins);
            check();
        }
    }
}
