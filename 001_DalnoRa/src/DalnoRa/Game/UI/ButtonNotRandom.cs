/*
 * Drives one ball button in the ball shop. status stores the ball's 1-based number, and reStatus
 * redraws the button as equipped, owned or for sale from Variables.Ball and BallActivationArray. A
 * press either equips an owned ball or, if enough coins are available, buys and equips it. It then
 * asks ShopBallsPopup to redraw the affected frames and the preview ball, and logs analytics.
 * checkBall lets the popup refresh just the two buttons whose state changes when the equipped ball
 * switches. status must run before any other call so that ballNumber is set.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using UnityEngine.Analytics;
using UnityEngine;
using UnityEngine.UI;
using AnalyticsResult = UnityEngine.Analytics.AnalyticsResult;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// Handles the behaviour of a ball button in the ball shop.
    /// </summary>
    public class ButtonNotRandom : MonoBehaviour
    {
        [SerializeField] private Sprite frameOrange;

        [SerializeField] private Image frame;
        [SerializeField] private Image ball;

        [SerializeField] private GameObject checkMark;
        [SerializeField] private GameObject button;
        [SerializeField] private Text price;

        private int ballNumber;

        private enum statusBall
        {
            selected,
            purchased,
            not_purchased
        }
        
        /// <summary>
        /// Starts as selected, which OnButtonPressed ignores, so a press does nothing until
        /// reStatus has classified the ball.
        /// </summary>
        private statusBall statusBall_ = statusBall.selected;
        
        public void status(int ballNumber)
        {
            this.ballNumber = ballNumber;
            
            reStatus();
        }

        public void reStatus()
        {
            if (ballNumber == Variables.Ball) //если шар эквиптед
            {
                frame.sprite = frameOrange;
                
                ball.overrideSprite = Resources.Load<Sprite>("Ball/" + ballNumber);
                button.SetActive(false);
                checkMark.SetActive(true);
                
                statusBall_ = statusBall.selected;
            }
            else
            {
                // BallActivationArray is 0-based while ball numbers start at 1, so ball 3 reads
                // index 2.
                if (Variables.BallActivationArray[ballNumber - 1]) //если шар активирован
                {
                    frame.sprite = frameOrange;
                    ball.overrideSprite = Resources.Load<Sprite>("Ball/" + ballNumber);
                    button.SetActive(false);
                    checkMark.SetActive(false);
                    statusBall_ = statusBall.purchased;
                }
                else //если не активоирован 
                {
                    // The for-sale branch does not touch the frame sprite or the buy button,
                    // leaving them as the prefab set them, and it shows the same BallSelectedCoins
                    // price for every ball.
                    ball.overrideSprite = Resources.Load<Sprite>("Ball/" + ballNumber); 
                    checkMark.SetActive(false);
                    
                    price.text = Variables.BallSelectedCoins.ToString();
                    statusBall_ = statusBall.not_purchased;
                }
            }
        }

        /// <summary>
        /// Only the buttons for the old or new equipped ball redraw; switching from ball 3 to ball
        /// 5 updates buttons 3 and 5 and leaves the rest alone.
        /// </summary>
        public void checkBall(int before, int after)
        {
            if (ballNumber == before || ballNumber == after)
            {
                reStatus();
            }
        }
        /// <summary>
        /// Equips the ball of this button, buying it first if it is not purchased yet.
        /// </summary>
        public void OnButtonPressed()
        {
            // The previous ball is read before Variables.Ball is overwritten so that its button
            // can be redrawn as merely owned.
            var before = Variables.Ball;
            var after = ballNumber; // ball
            if (statusBall_ == statusBall.purchased)
            {
                Variables.Ball = ballNumber; // выставляет параметр он эквипед шар
                    
                ShopBallsPopup.instance.reBallStatusFrame(before, after); // перерисовывает кадры (квадратики)
                ShopBallsPopup.instance.reBall(); // обновляет шар сверху
            }
            else if (statusBall_ == statusBall.not_purchased)
            {
                // Coins are checked first and spent only after the UI updates; without enough
                // coins the popup's notCoins handler runs and nothing changes.
                if (PuzzleMatchManager.instance.coinsSystem.AvailableCoins(Variables.BallSelectedCoins))
                {
                    ShopBallsPopup.instance.reBallStatusArray(ballNumber);
                    Variables.Ball = ballNumber;
                
                    ShopBallsPopup.instance.reBallStatusFrame(before, after); // перерисовывает кадры (квадратики)
                    ShopBallsPopup.instance.reBall(); // обновляет шар сверху
                    
                    // Spending happens before the analytics calls, so the TotalCoins value
                    // reported to item_spent is the balance after this purchase.
                    PuzzleMatchManager.instance.coinsSystem.SpendCoins(Variables.BallSelectedCoins); // спускает на монеты
                    
                    //ball acquired
                    AnalyticsAll.instance.item_acquired(AcquisitionType.Soft,
                        TransactionContext.ballSelected, 1, ballNumber.ToString(),
                        ShopBallsPopup.instance.ballAmount - ShopBallsPopup.instance.listfreeBall().Count,
                        Variables.LevelNeedPlay,
                        ItemType.ball);
                    
                    //coins spent
                    AnalyticsAll.instance.item_spent(AcquisitionType.Soft,
                        TransactionContext.ballSelected, Variables.BallSelectedCoins, ItemId.Coins.ToString(),
                        Variables.TotalCoins, Variables.LevelNeedPlay, ItemType.coins);
                }
                else
                {
                    ShopBallsPopup.instance.notCoins();
                }
                
                
            }
        }
    }
}
