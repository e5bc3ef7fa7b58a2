/*
 * A coin safe that fills with a share of earned coins and cycles between a collect deadline and a
 * buy deadline. All state is static, so every SafeSystem instance shares it. Start reads the
 * package sizes, coefficient, stored coins and deadlines, which are kept as invariant-culture
 * strings, and chooses the phase. Update measures the time to the active deadline each frame. When
 * the collect deadline passes with enough coins, it switches to the buy phase. Otherwise it starts
 * a new cycle and empties the safe. onUpdatedStart gets the coins, time left and phase every frame
 * and after every change.
 */
using System;
using System.Globalization;
using DalnoRa.Core;
using DalnoRa.Game.Popups;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// This class models the coin safe system of the game.
    /// </summary>
    public class SafeSystem : MonoBehaviour
    {
        /// <summary>
        /// Time to the active deadline. It is negative once the deadline has passed.
        /// </summary>
        private static TimeSpan remainingTime;
        private static DateTime DateTimeCollect;
        private static DateTime DateTimeBuy;
        /// <summary>
        /// The active deadline. It shares its name with the type, so the type is written as
        /// System.DateTime in this class.
        /// </summary>
        private static DateTime DateTime;
        public static IdDateTime idDateTime;
        
        public static int coins;
        /// <summary>
        /// An integer multiplier applied to every amount passed to AddCoins.
        /// </summary>
        static private int coefficient;
        static private int amountCoins2;
        static private int amountCoins3;

        /// <summary>
        /// Gets the coins, time remaining and current phase.
        /// </summary>
        private Action<int, TimeSpan, IdDateTime> onUpdatedStart;

        private void Start()
        {
            amountCoins2 = Core.Variables.SafeCoinsPackage1;
            amountCoins3 = Core.Variables.SafeCoinsPackage2;
            coins = Core.Variables.SafeTotalCoins;
            coefficient = Core.Variables.SafeСoefficientCoins;
            // A failed parse leaves DateTime.MinValue, which is earlier than now, so a missing or
            // bad date leads to TimeUp and a fresh cycle.
            System.DateTime.TryParse(Core.Variables.SafeDateTimeCollect, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeCollect);
            System.DateTime.TryParse(Core.Variables.SafeDateTimeBuy, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeBuy);
            int res = System.DateTime.Compare(DateTimeCollect, System.DateTime.Now);
            if (res > 0)
            {
                TimeCollect();
            }
            else if (System.DateTime.Compare(DateTimeBuy, System.DateTime.Now) > 0 && PuzzleMatchManager.instance.safeSystem.AvailableCoins(Core.Variables.SafeCoinsPackage1))
            {
                // The buy phase is restored only if its deadline is still ahead and the safe holds
                // at least the first package.
                TimeBuy();   
            }
            else
            {
                TimeUp();
            }
        }

        public bool AvailableCoins(int amount)
        {
            if (coins < amount)
            {
                return false;
            }

            return true;
        }
        
        public void AddCoins(int amount)
        {
            // For example, 30 coins with coefficient 2 add 60. The coefficient is an integer, so
            // the product is already whole.
            var safeAmount = (int)Math.Ceiling(amount * (decimal)coefficient);

            coins += safeAmount;
            // The total is capped at the second package size.
            if (coins > amountCoins3)
            {
                coins = amountCoins3;
            }
            if (coins >= amountCoins2)
            {
                // Each call made while at or above the first package restarts the buy window from
                // now.
                reTimeBuy();
            }
            Core.Variables.SafeTotalCoins = coins;

            if (onUpdatedStart != null)
            {
                onUpdatedStart(coins, remainingTime, idDateTime);
            }
        }
        
        public void SpendCoins(int amount)
        {
            coins -= amount;
            // The total never goes below zero.
            if (coins < 0)
            {
                coins = 0;
            }
            Core.Variables.SafeTotalCoins = coins;

            if (onUpdatedStart != null)
            {
                onUpdatedStart(coins, remainingTime, idDateTime);
            }
        }
        
        public void RemoveCoins()
        {
            coins = 0;
            Core.Variables.SafeTotalCoins = coins;
            
            if (onUpdatedStart != null)
            {
                onUpdatedStart(coins, remainingTime, idDateTime);
            }
        }

        public void Subscribe(Action<int, TimeSpan, IdDateTime> callback)
        {
            // The new callback and all existing ones are called at once with the current state.
            onUpdatedStart += callback;

            if (onUpdatedStart != null)
            {
                onUpdatedStart(coins, remainingTime, idDateTime);
            }
        }

        public void Unsubscribe(Action<int, TimeSpan, IdDateTime> callback)
        {
            if (onUpdatedStart != null)
            {
                onUpdatedStart -= callback;
            }
        }
        
        
        
        void Update()
        {
            // This is recomputed every frame from the wall clock, so a change to the device clock
            // moves the deadline.
            remainingTime = DateTime - System.DateTime.Now;

            if (remainingTime.TotalSeconds <= 0)
            {
                if (idDateTime == IdDateTime.Collect && PuzzleMatchManager.instance.safeSystem.AvailableCoins(Core.Variables.SafeCoinsPackage1))
                {
                    idDateTime = IdDateTime.Buy;
                    DateTime = DateTimeBuy;
                    // The collect time that just passed is kept, so Start restores the buy phase.
                    Core.Variables.SafeDateTimeCollect = DateTimeCollect.ToString(CultureInfo.InvariantCulture);
                }
                else if (idDateTime == IdDateTime.Collect || idDateTime == IdDateTime.Buy)
                {
                    // Either deadline passing without enough coins starts a new collect cycle and
                    // empties the safe. An open SafePopup is then refreshed.
                    TimeUp();
                    RemoveCoins();
                    var w = FindObjectOfType<SafePopup>();
                    if (w != null)
                    {
                        w.GetComponent<SafePopup>().Upgrade();
                    }
                }
            }
            
            if (onUpdatedStart != null)
            {
                onUpdatedStart(coins, remainingTime, idDateTime);
            }
        }

        private void TimeCollect()
        {
            idDateTime = IdDateTime.Collect;
            DateTime = DateTimeCollect;
        }
        private void TimeBuy()
        {
            idDateTime = IdDateTime.Buy;
            DateTime = DateTimeBuy;
        }
        /// <summary>
        /// Moves to the buy phase at once. Collect time becomes now, and the buy deadline is now
        /// plus SafeTimeSpanTimeBuy days.
        /// </summary>
        private void reTimeBuy()
        {
            idDateTime = IdDateTime.Buy;
            DateTimeCollect = System.DateTime.Now;
            Core.Variables.SafeDateTimeCollect = DateTimeCollect.ToString(CultureInfo.InvariantCulture);
            DateTimeBuy = DateTimeCollect.AddDays(Core.Variables.SafeTimeSpanTimeBuy);
            Core.Variables.SafeDateTimeBuy = DateTimeBuy.ToString(CultureInfo.InvariantCulture);
            DateTime = DateTimeBuy;
        }

        /// <summary>
        /// Starts a new cycle. Collect ends SafeTimeSpanTimeCollect days from now, and buy ends
        /// SafeTimeSpanTimeBuy days after that.
        /// </summary>
        public void TimeUp()
        {
            DateTimeCollect = System.DateTime.Now.AddDays(Core.Variables.SafeTimeSpanTimeCollect);
            Core.Variables.SafeDateTimeCollect = DateTimeCollect.ToString(CultureInfo.InvariantCulture);
            DateTimeBuy = DateTimeCollect.AddDays(Core.Variables.SafeTimeSpanTimeBuy);
            Core.Variables.SafeDateTimeBuy = DateTimeBuy.ToString(CultureInfo.InvariantCulture);
            idDateTime = IdDateTime.Collect;
            DateTime = DateTimeCollect;
        }
    }
}
