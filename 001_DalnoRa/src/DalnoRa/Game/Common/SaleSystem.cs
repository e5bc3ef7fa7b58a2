using System;
using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// Handles the sale countdown.
    /// </summary>
    public class SaleSystem : MonoBehaviour
    {
        private TimeSpan timeSpan;
        private bool runningCountdown;
        private float accTime;

        public Action<TimeSpan> onCountdownUpdated;
        public Action onCountdownFinished;

        /// <summary>
        /// Restores a running sale from the stored end time, and ends it if that time has already
        /// passed.
        /// </summary>
        private void Start()
        {
            if (Variables.SaleActivate)
            {
                if(ZPlayerPrefs.HasKey("SaleTimeEnd"))
                {
                    // The end time is stored as the string of a DateTime binary value, as written
                    // by SetTime.
                    var binary = Convert.ToInt64(Variables.SaleTimeEnd);
                    DateTime storedDate = DateTime.FromBinary(binary);
                    TimeSpan timeSpan1;
                    DateTime now = DateTime.Now;

                    if (storedDate > now)
                    {
                        timeSpan1 = storedDate - now;
                        StartCountdown((int)timeSpan1.TotalSeconds);
                    }
                    else
                    {
                        Variables.SaleActivate = false;
                        StopCountdown();
                    }
                }
            }
        }

        /// <summary>
        /// Called when the app is being resumed after the mobile device was put in sleep mode. We then check
        /// again whether the sale is still running.
        /// </summary>
        /// <param name="pauseStatus">If true, the app is being paused. Otherwise it is being resumed.</param>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                // On resume the remaining time is recomputed from the wall clock, since Update
                // does not advance while paused.
                Start();
            }
        }

        private void Update()
        {
            if (!runningCountdown)
            {
                return;
            }

            accTime += Time.deltaTime;

            // Counts down in whole-second steps, and the leftover fraction is dropped when accTime
            // resets.
            if (accTime >= 1f)
            {
                accTime = 0f;
                timeSpan = timeSpan.Subtract(TimeSpan.FromSeconds(1));
                // Rewrites the stored end time every tick, so the persisted value stays in step
                // with the countdown.
                SetTime((int)timeSpan.TotalSeconds);

                onCountdownUpdated?.Invoke(timeSpan);

                // At zero the sale is switched off before the finish callbacks run.
                if ((int)timeSpan.TotalSeconds <= 0)
                {
                    Variables.SaleActivate = false;
                    StopCountdown();
                }
            }
        }

        /// <summary>
        /// Fires finish first so listeners reset, then starts a fresh countdown of SaleActivateTime
        /// seconds.
        /// </summary>
        public void TimerSale()
        {
            onCountdownFinished?.Invoke();
            StartCountdown(Variables.SaleActivateTime);
        }
        
        public void TimerSaleStop()
        {
            StopCountdown();
        }
        /// <summary>
        /// Starts the countdown timer.
        /// </summary>
        /// <param name="timeToNextLife">The remaining sale time in seconds.</param>
        public void StartCountdown(int timeToNextLife)
        {
            // Persists the end time before starting, so a restart can resume from it.
            SetTime(timeToNextLife);
            
            timeSpan = TimeSpan.FromSeconds(timeToNextLife);
            runningCountdown = true;

            if (onCountdownUpdated == null)
            {
                return;
            }

            // No update event is sent for a zero-length countdown.
            if (timeSpan.TotalSeconds == 0)
            {
                return;
            }

            onCountdownUpdated(timeSpan);
        }

        /// <summary>
        /// Stops the countdown timer.
        /// </summary>
        public void StopCountdown()
        {
            runningCountdown = false;
            onCountdownFinished?.Invoke();
        }

        /// <summary>
        /// Subscribes some callbacks to the countdown update and finish events.
        /// </summary>
        /// <param name="updateCallback">The update callback.</param>
        /// <param name="finishCallback">The finish callback.</param>
        public void Subscribe(Action<TimeSpan> updateCallback, Action finishCallback)
        {
            onCountdownUpdated += updateCallback;
            onCountdownFinished += finishCallback;

            // A new subscriber is sent the current time and the finish event straight away to sync
            // its display.
            if (onCountdownUpdated != null)
            {
                onCountdownUpdated(timeSpan);
            }

            if (onCountdownFinished != null)
            {
                onCountdownFinished();
            }
        }

        /// <summary>
        /// Unsubscribes the specified callbacks from the countdown update and finish events.
        /// </summary>
        /// <param name="updateCallback">The update callback.</param>
        /// <param name="finishCallback">The finish callback.</param>
        public void Unsubscribe(Action<TimeSpan> updateCallback, Action finishCallback)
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
        
        /// <summary>
        /// Saves now + seconds as the sale end, using local time in the same way Start reads it.
        /// </summary>
        private void SetTime(int seconds)
        {
            DateTime currentDate = DateTime.Now.Add(TimeSpan.FromSeconds(seconds));
            Variables.SaleTimeEnd = currentDate.ToBinary().ToString();
        }
    }
}
