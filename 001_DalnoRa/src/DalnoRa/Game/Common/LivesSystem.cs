/*
 * Keeps a count of lives that refills one at a time on a timer, and also runs two timed states (a
 * VIP trial and an infinite-lives sale) on the same countdown. Start rebuilds the state from end
 * times stored in Core.Variables as binary DateTime strings, and credits lives earned while the
 * app was closed. OnApplicationPause reruns Start on resume. Update takes one second off timeSpan
 * for each second of frame time, stores the new end time again and raises onCountdownUpdated. At
 * zero it ends the timed state or adds a life. The statusVipTest and statusInfiniteSale flags
 * decide which stored end time StartCountdown writes, so they must be set before it is called.
 */
using System;
using Assets.SimpleAndroidNotifications;
using DalnoRa.Core;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// This class models the lives system of the game.
    /// </summary>
    public class LivesSystem : MonoBehaviour
    {
        private DateTime oldDate;
        /// <summary>
        /// Time left on the running countdown. Update and StartCountdown overwrite it, and
        /// StopCountdown leaves it as it was.
        /// </summary>
        private TimeSpan timeSpan;
        /// <summary>
        /// Update does nothing while this is false.
        /// </summary>
        private bool runningCountdown;
        private bool statusVipTest;
        private bool statusInfiniteSale;
        /// <summary>
        /// Frame time gathered until a full second has passed.
        /// </summary>
        private float accTime;

        /// <summary>
        /// The arguments are the time left, the current total of lives and whether the VIP trial is
        /// active.
        /// </summary>
        public Action<TimeSpan, int, bool> onCountdownUpdated;
        public Action<int, bool> onCountdownFinished;

        private void Start()
        {
            var total = Core.Variables.TotalLives;
            var max = Core.Variables.MaxLives;
            var toNext = Core.Variables.TimeToNextLife;
            // When VIP has been bought, no timer is restored at all.
            if (!Core.Variables.VipBuyStatus)
            {
                if (Core.Variables.VipTestStatus && ZPlayerPrefs.HasKey("VipTimeEnd"))
                {
                    statusVipTest = true;
                    // End times are kept as the string form of DateTime.ToBinary, so FromBinary
                    // gets the same instant back.
                    var binary = Convert.ToInt64(Core.Variables.VipTimeEnd);
                    var vipTime = DateTime.FromBinary(binary);
                    TimeSpan remains;
                    var now = DateTime.Now;
                    if (vipTime > now)
                    {
                        remains = vipTime - now;
                        // The cast drops fractional seconds, so the countdown resumes up to one
                        // second short.
                        StartCountdown((int) remains.TotalSeconds);
                    }
                    else
                    {
                        Core.Variables.VipTestStatus = false;
                        // StopCountdown runs while statusVipTest is still true, so finish
                        // listeners get true for this call.
                        StopCountdown();
                        statusVipTest = false;
                    }
                }
                else if (Core.Variables.SaleBuy && ZPlayerPrefs.HasKey("InfiniteTimeEnd"))
                {
                    statusInfiniteSale = true;
                    var binary = Convert.ToInt64(Core.Variables.InfiniteTimeEnd);
                    var InfiniteTime = DateTime.FromBinary(binary);
                    TimeSpan remains;
                    var now = DateTime.Now;
                    if (InfiniteTime > now)
                    {
                        remains = InfiniteTime - now;
                        StartCountdown((int)remains.TotalSeconds);
                    }
                    else
                    {
                        Core.Variables.SaleBuy = false;
                        StopCountdown();
                        statusInfiniteSale = false;
                    }
                }
                // This check does not depend on the branches above, so it can run after one of
                // them has already started a countdown.
                if (total < max && ZPlayerPrefs.HasKey("next_life_time"))
                {
                    var binary = Convert.ToInt64(Core.Variables.NextLifeTime);
                    var nextLifeTime = DateTime.FromBinary(binary);
                    TimeSpan remains;
                    var now = DateTime.Now;
                    if (nextLifeTime > now)
                    {
                        remains = nextLifeTime - now;
                        if (total < max)
                        {
                            StartCountdown((int) remains.TotalSeconds);
                        }
                    }
                    else
                    {
                        remains = now - nextLifeTime;
                        // One life is due at nextLifeTime and one more for each full interval
                        // after it. For example, with toNext 600 and 1300 seconds overdue, 1300 /
                        // 600 = 2, plus 1 gives 3 lives.
                        var more = ((int) remains.TotalSeconds / toNext) + 1;
                        total += more;
                        // Lives credited while offline never go above the maximum.
                        if (total > max)
                        {
                            total = max;
                        }

                        Core.Variables.TotalLives = total;

                        StopCountdown();
                        if (total < max)
                        {
                            // The part of the interval already used counts toward the next life.
                            // With the numbers above, 600 - 1300 % 600 = 500 seconds are left.
                            StartCountdown(toNext - ((int) remains.TotalSeconds % toNext));
                        }
                    }
                }
            }
        }
        
        private void OnApplicationPause(bool pauseStatus)
        {
            // On resume, the code recomputes from the stored end times so that time spent in the
            // background is counted.
            if (pauseStatus == false)
            {
                Start();
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!runningCountdown)
            {
                return;
            }
            accTime = accTime + UnityEngine.Time.deltaTime;
            if (accTime >= 1f)
            {
                // Any frame time past one second is discarded, so the countdown can run slightly
                // slow.
                accTime = 0f;
                timeSpan = timeSpan.Subtract(TimeSpan.FromSeconds(1));
                // The end time is stored again on every tick so that a restart resumes from the
                // current remaining time.
                if (statusVipTest)
                {
                    SetTimeVip((int) timeSpan.TotalSeconds);
                }
                else if (statusInfiniteSale)
                {
                    SetTimeInfiniteSale((int) timeSpan.TotalSeconds);
                }
                else
                {
                    SetTimeToNextLife((int) timeSpan.TotalSeconds);
                }
                int total = Core.Variables.TotalLives;
 
                if (onCountdownUpdated != null)
                {
                    onCountdownUpdated(timeSpan, total, statusVipTest);
                }
            

                // Only the timed state that is active ends here. Lives are added only when neither
                // flag is set.
                if ((int)timeSpan.TotalSeconds <= 0)
                {
                    if (statusVipTest)
                    {
                        Core.Variables.VipTestStatus = false;
                        StopCountdown();
                        statusVipTest = false;
                    }
                    else if (statusInfiniteSale)
                    {
                        Core.Variables.SaleBuy = false;
                        StopCountdown();
                        statusInfiniteSale = false;
                    }
                    else
                    {
                        if (onCountdownFinished != null)
                        {
                            // This fires before AddLife, so listeners get the total before the
                            // increment.
                            onCountdownFinished(Core.Variables.TotalLives, statusVipTest);
                        }

                        // AddLife restarts the countdown itself if lives are still below the
                        // maximum.
                        AddLife();
                    }
                }
            }
        }

        public bool AvailableLives()
        {
            if (Core.Variables.TotalLives < 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds one life with no cap. It restarts a full interval while below the maximum,
        /// otherwise stops the timer, then refreshes the notification.
        /// </summary>
        public void AddLife()
        { 
            var max = Core.Variables.MaxLives;
            var total = Core.Variables.TotalLives;
            total++;
            Core.Variables.TotalLives = total;
            if (total < max)
            {
                var toNext = Core.Variables.TimeToNextLife;
                StartCountdown(toNext);
            }
            else
            {
                StopCountdown();
            }
            InNotifications();
        }
        /// <summary>
        /// Never goes below zero. A countdown that is already running keeps its remaining time
        /// rather than restarting.
        /// </summary>
        public void RemoveLife()
        {
            var max = Core.Variables.MaxLives;
            var total = Core.Variables.TotalLives;
            total--;
            if (total < 0)
            {
                total = 0;
            }

            Core.Variables.TotalLives = total;
            if (total < max)
            {
                if (!runningCountdown)
                {
                    var toNext = Core.Variables.TimeToNextLife;
                    StartCountdown(toNext);
                }
            }

            InNotifications();
        }

        /// <summary>
        /// Fills lives to the maximum. Coins are spent only when neither VIP state applies. A VIP
        /// trial restarts its countdown for Core.Variables.VipTime seconds.
        /// </summary>
        public void RefillLives()
        {
            var max = Core.Variables.MaxLives;
            var cost = Core.Variables.LivesRefillCost;
            Core.Variables.TotalLives = max;

            if (Core.Variables.VipBuyStatus)
            {
                StopCountdown();
            }
            else if (Core.Variables.VipTestStatus)
            {
                statusVipTest = true;
                StopCountdown();
                StartCountdown(Core.Variables.VipTime);
            }
            else
            {
                // Reached through the singleton, so PuzzleMatchManager.instance must already be
                // set.
                PuzzleMatchManager.instance.coinsSystem.SpendCoins(cost);
                StopCountdown();
            }
            InNotifications();
        }

        public void TimeInfinite()
        {
            // Free Infinite lives!
            StopCountdown();
            Core.Variables.TotalLives = Core.Variables.MaxLives;

            statusInfiniteSale = true;

            // The infinite state lasts 1800 seconds, and the end time is stored as InfiniteTimeEnd
            // because the flag is set.
            StartCountdown(1800);
            InNotifications();
        }

        /// <summary>
        /// The seconds go both to the stored end time picked by the flags and to the in-memory
        /// timeSpan. The update event is skipped for a zero-length countdown.
        /// </summary>
        public void StartCountdown(int timeToNextLife)
        {
            if (statusVipTest)
            {
                SetTimeVip(timeToNextLife);
            }
            else if (statusInfiniteSale)
            {
                SetTimeInfiniteSale(timeToNextLife);
            }
            else
            {
                SetTimeToNextLife(timeToNextLife);
            }
            timeSpan = TimeSpan.FromSeconds(timeToNextLife);
            runningCountdown = true;

            if (onCountdownUpdated != null && timeSpan.TotalSeconds != 0)
            {
                onCountdownUpdated(timeSpan, Core.Variables.TotalLives, statusVipTest);
            }
        }

        /// <summary>
        /// Only halts ticking. timeSpan keeps its last value, and listeners are told the countdown
        /// finished.
        /// </summary>
        public void StopCountdown()
        {
            runningCountdown = false;
            if (onCountdownFinished != null)
            {
                onCountdownFinished(Core.Variables.TotalLives, statusVipTest);
            }
        }

        public void Subscribe(Action<TimeSpan, int, bool> updateCallback, Action<int, bool> finishCallback)
        {
            onCountdownUpdated += updateCallback;
            onCountdownFinished += finishCallback;

            // Because the delegates are multicast, every subscriber, not only the new one, is
            // called at once with the current state.
            if (onCountdownUpdated != null)
            {
                onCountdownUpdated(timeSpan, Core.Variables.TotalLives, statusVipTest);
            }

            if (onCountdownFinished != null)
            {
                onCountdownFinished(Core.Variables.TotalLives, statusVipTest);
            }
        }

        public void Unsubscribe(Action<TimeSpan, int, bool> updateCallback, Action<int, bool> finishCallback)
        {
            if (onCountdownUpdated != null)
            {
                onCountdownUpdated -= updateCallback;
            }

            if (onCountdownFinished != null)
            {
                onCountdownFinished -= finishCallback;
            }
        }

        private void SetTimeToNextLife(int seconds)
        {
            // The stored value is now plus the given seconds, in the same binary format Start
            // reads back.
            var futureDate = DateTime.Now.Add(TimeSpan.FromSeconds(seconds));
            Core.Variables.NextLifeTime = futureDate.ToBinary().ToString();
        }

        private void SetTimeVip(int seconds)
        {
            var futureDate = DateTime.Now.Add(TimeSpan.FromSeconds(seconds));
            Core.Variables.VipTimeEnd = futureDate.ToBinary().ToString();
        }
        private void SetTimeInfiniteSale(int seconds)
        {
            var futureDate = DateTime.Now.Add(TimeSpan.FromSeconds(seconds));
            Core.Variables.InfiniteTimeEnd = futureDate.ToBinary().ToString();
        }

        public void InNotifications()
        {
            // The lives notification is refreshed only when notifications are enabled.
            if (Assets.SimpleAndroidNotifications.Notification.notificationsStatus())
            {
                Assets.SimpleAndroidNotifications.Notification.life();
            }
        }
    }
}
