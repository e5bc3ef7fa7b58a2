/*
 * Counts down to the time stored in Variables.DateAcivateSpin, showing hours:minutes:seconds each
 * frame, then has SpinWheelPopup activate the spin and hides itself and the logo. ActivateTimerNow
 * stores a new target as an invariant-culture string, which OnEnable parses back, so the component
 * must be re-enabled to pick it up.
 */
using System;
using System.Globalization;
using DalnoRa.Core;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.UI;

namespace GarvaVex
{
    public class SpinTurnTimer : MonoBehaviour
    {
        private Text timerText;
        private TimeSpan remainingTime;
        private DateTime timeStamp;
        [SerializeField] private Text textLogo;

        private void Awake()
        {
            timerText = GetComponent<Text>();
        }

        private void OnEnable()
        {
            // On parse failure timeStamp becomes DateTime.MinValue, so the first Update sees
            // negative time and activates the spin.
            DateTime.TryParse(Variables.DateAcivateSpin, CultureInfo.InvariantCulture, DateTimeStyles.None, out timeStamp);
            this.gameObject.SetActive(true);
            textLogo.gameObject.SetActive(true);
        }

        void Update()
        {
            var time = timeStamp - DateTime.Now;
            try
            {
                remainingTime = time;
                // Days are not shown, so 25 hours remaining displays as 1:00:00.
                timerText.text = string.Format("{0:D1}:{1:D2}:{2:D2}",
                    remainingTime.Hours,
                    remainingTime.Minutes,
                    remainingTime.Seconds
                );
                if (remainingTime.TotalMilliseconds <= 0)
                {
                    ActivateSpin();
                }
            }
            catch (Exception e)
            {
                ActivateSpin();
                print(e.StackTrace);
            }
        }

        public void ActivateSpin()
        {
            SpinWheelPopup.Instance.ActivateSpin();
            this.gameObject.SetActive(false);
            textLogo.gameObject.SetActive(false);
        }

        public void ActivateTimerNow()
        {
            var date = DateTime.Now;
            // With TimeSpanSpin of 4 at 10:00, the target becomes 14:00.
            date = date.AddHours(Variables.TimeSpanSpin);
            Variables.DateAcivateSpin = date.ToString(CultureInfo.InvariantCulture);
        }
    }
}
