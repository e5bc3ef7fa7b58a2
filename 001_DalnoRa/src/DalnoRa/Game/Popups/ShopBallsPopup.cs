/*
 * Runs a ball shop. Start builds one frame per ball found by FileExistsBall and shows the coin
 * balance, the random-pick price and the current ball. The balance label stays current through a
 * coin-system subscription held between OnEnable and OnDisable. Pressing the random button starts
 * a timed random unlock, or, when coins are short, swaps the shop for a coin or connection popup
 * that reopens the shop when it closes. A random unlock picks a locked ball, makes it current,
 * updates every frame, spends the price and writes a new unlocked array to Variables.
 */
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using DalnoRa.Game.Common;
using System;
using UnityEngine.Analytics;

namespace DalnoRa.Game.Popups {
    /// <summary>
    /// This popup is the shop where the player unlocks balls.
    /// </summary>
    public class ShopBallsPopup : Popup {
        public static ShopBallsPopup instance;

        [SerializeField]
        private Text numCoinsText;
        [SerializeField]
        private Text textRandomButton;
        [SerializeField]
        private Image ball;
        [SerializeField]
        private GameObject ItemsParent;
        [SerializeField]
        private GameObject FrameNotRandomPrefab;
        [SerializeField]
        private Animator animator_;    

        /// <summary>
        /// Numbers of the still-locked balls. listfreeBall rebuilds this list, and activateBall
        /// reads it after its delay.
        /// </summary>
        private List<int> freeBall = new List<int>();
        private bool[] BallActivationArray;
        public int ballAmount;
        /// <summary>
        /// Frame objects keyed by ball number, starting at 1. Start creates an entry only when its
        /// key is missing.
        /// </summary>
        private Dictionary<int, UnityEngine.GameObject> row = new Dictionary<int, UnityEngine.GameObject>();

        protected override void Awake() {
            base.Awake();
            instance = this;
        }
        public override void Start() {
            base.Start();
            ItemsParent.transform.localPosition = new Vector3(ItemsParent.transform.localPosition.x, 0, ItemsParent.transform.localPosition.z);
            ballAmount = 0;
            numCoinsText.text = Variables.TotalCoins.ToString("n0");
            textRandomButton.text = Variables.BallRandomCoins.ToString();
            ball.overrideSprite = Resources.Load<Sprite>("Ball/" + Variables.Ball.ToString());

            int i = 1;
            // Ball 1 always gets a frame. Each later number gets one only if FileExistsBall finds
            // it, and the loop stops at the first gap. For example, with balls 1 to 3 present, i
            // reaches 4, the check fails and ballAmount becomes 3.
            while(true) {
                if (!row.ContainsKey(i)) {
                    row[i] = GameObject.Instantiate(FrameNotRandomPrefab);
                    row[i].transform.SetParent(ItemsParent.transform, false);
                }
                row[i].GetComponent<Game.UI.ButtonNotRandom>().status(i);
                i++;
                if (FileUtils.FileExistsBall("" + i) == false) {
                    break;
                }
            }
            ballAmount = (i - 1);
        }
        protected override void OnEnable() {
            base.OnEnable();
            // Paired with the Unsubscribe in OnDisable, so balance updates reach the label only
            // while the popup is enabled.
            PuzzleMatchManager.instance.coinsSystem.Subscribe(OnCoinsChanged);
        }

        protected override void OnDisable() {
            base.OnDisable();
            PuzzleMatchManager.instance.coinsSystem.Unsubscribe(OnCoinsChanged);
        }
        public void reBall() {           
            ball.overrideSprite = Resources.Load<Sprite>("Ball/" + Variables.Ball.ToString());           
        }
        public void reBallStatusFrame(int before, int after) {
            // Every ButtonNotRandom in the scene is given the old and new ball numbers.
            var all = FindObjectsOfType<Game.UI.ButtonNotRandom>();
            foreach (var temp in all) {
                temp.checkBall(before, after);
            }
        }
        public void OnButtonPressed() {
            // random
            if(PuzzleMatchManager.instance.coinsSystem.AvailableCoins(Variables.BallRandomCoins)) {
                buyRandom();
            } else {
                notCoins();
            }
        }
        public void notCoins() {
            // parentScene is kept in a local so the lambdas can reopen the shop after this popup
            // has closed. With no parent scene, nothing closes or opens.
            var currScene = parentScene;
            if(CheckInternet.checkInternetConnection() == true) {               
                if (currScene != null) {
                    Close(true);
                    currScene.OpenPopup<BuyCoinsPopup>("BuyCoinsPopup", popup => {
                        popup.onClose.AddListener(() => { currScene.OpenPopup<ShopBallsPopup>("ShopBallsPopup", null, true); });
                    }, true);
                }
            } else {               
                if (currScene != null) {
                    Close(true);
                    currScene.OpenPopup<AlertPopup>("InternetErroePopup", popup => {
                        popup.onClose.AddListener(() => { currScene.OpenPopup<ShopBallsPopup>("ShopBallsPopup", null, true); });
                    }, true);
                }
            }
            
        }
        public void OnCloseButtonPressed() {
            Close();
        }
        
        private void OnCoinsChanged(int numCoins) {
            numCoinsText.text = numCoins.ToString("n0");
        }

        public void buyRandom() {           
            // listfreeBall refills freeBall, and activateBall picks from it later. With no locked
            // balls left, nothing plays and no coins are spent. A pick still waiting is replaced,
            // so the price is spent once.
            if (listfreeBall().Count > 0) {
                animator_.Play("RandomBall");
                StopCoroutine("activateBall");
                StartCoroutine("activateBall");
            }
        }
        public List<int> listfreeBall() {
            freeBall.Clear();
            for (int i = 1; i <= ballAmount; i++) {
                if (Variables.BallActivationArray[i - 1] == false) {
                    freeBall.Add(i);
                }
            }
            return freeBall;
        }
        private IEnumerator activateBall() {
            // The pick happens 0.7 s after buyRandom starts the RandomBall animation.
            yield return new WaitForSeconds(0.7f);
            var before = Variables.Ball;
            // freeBall is not rebuilt after the pick, so it still counts the chosen ball as
            // locked.
            var after = freeBall.ToArray()[UnityEngine.Random.Range(0, freeBall.Count)];
            Variables.Ball = after;
            reBall();
            reBallStatusFrame(before, after);
            PuzzleMatchManager.instance.coinsSystem.SpendCoins(Variables.BallRandomCoins);
            reBallStatusArray(Variables.Ball);
            // Owned count after the pick. For example, 10 balls with 4 locked before the pick
            // gives 10 - 4 + 1 = 7.
            AnalyticsAll.instance.item_acquired(AcquisitionType.Soft, TransactionContext.ballRandom, 1, "" + after, (ballAmount - freeBall.Count) +1, Variables.LevelNeedPlay, ItemType.ball);
            AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.ballRandom, Variables.BallRandomCoins, (DalnoRa.Core.ItemId.Coins.ToString()), Variables.TotalCoins, Variables.LevelNeedPlay, DalnoRa.Core.ItemType.coins);
        }
        /// <summary>
        /// Builds a new array and assigns it whole to Variables. Ball 1 and the given ball are
        /// forced to true, and every other entry at index i - 1 is copied from the old array.
        /// </summary>
        public void reBallStatusArray(int ball) {
            // Sized by ballAmount, so any entries in the old Variables array beyond that count are
            // not carried over.
            BallActivationArray = new bool[ballAmount];
            for (int i = 1; i <= ballAmount; i++) {
                if (i == 1) {
                    BallActivationArray[i - 1] = true;
                } else if (i == ball) {
                    BallActivationArray[i - 1] = true;
                } else {
                    BallActivationArray[i - 1] = Variables.BallActivationArray[i - 1];
                }
            }
            Variables.BallActivationArray = BallActivationArray;
        }
    }

}
