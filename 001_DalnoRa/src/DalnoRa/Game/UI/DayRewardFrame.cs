/*
 * Handles one tile of a seven-day reward calendar. On Start it labels itself with its day number
 * and that day's gift amount, then shows as claimed when the shared activation flag for its day is
 * set or the stored date for that day has been reached. When the date has been reached but the
 * flag is still unset, the tile records the flag in Variables and tells DailyRewardPopup which day
 * it is. It then plays the "7day" animation, starts a delayed particle burst and sends an
 * analytics screen visit.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using DalnoRa.Core;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    public class DayRewardFrame : MonoBehaviour
    {
        /// <summary>
        /// Values run from 1 to 7; the shared Variables arrays are indexed with value minus one.
        /// </summary>
        public enum dayKey
        {
            day1 = 1,
            day2 = 2,
            day3 = 3,
            day4 = 4,
            day5 = 5,
            day6 = 6,
            day7 = 7
        }

        /// <summary>
        /// Working copy filled by dayNotificationActivation before it is handed to Variables.
        /// </summary>
        private bool[] dayNotificationActivationArray = new bool[7];

        #region Serialized Fields
        /// <summary>
        /// Image of the label.
        /// </summary>
        public Image image;

        public Sprite orange;
        public GameObject checkmark;
        public ParticleSystem particle;
        public dayKey days = 0;
        public Text day;
        public Animator animator;
        public Text Amount;
        #endregion
        #region Public Methods
        void Start()
        {
            day.text = ((int) (days)) + " " + LocalizationSupport.GetString("day");
            Amount.text = "+ " + AmountGift((int)days);
            // The stored date is parsed with the invariant culture; Compare at or below zero means
            // that date is now or already past. Example: day 3 with a past date and an unset flag
            // at index 2 takes this branch.
            if (Variables.dayNotificationActivationArray[(int)days - 1] || DateTime.Compare(DateTime.Parse(Variables.dayNotificationArray[(int)days - 1], CultureInfo.InvariantCulture), DateTime.Now) <= 0)
            {
                image.sprite = orange;
                checkmark.SetActive(true);
                // An unset flag here means the date was reached but not yet recorded, so the
                // reward effects run only on this first visit.
                if (Variables.dayNotificationActivationArray[(int)days - 1] == false)
                {
                    dayNotificationActivation((int)days - 1);
                    DailyRewardPopup.instance.day = (int)days;
                    animator.Play("7day");
                    StartCoroutine("particlePlay");
                    AnalyticsAll.instance.screen_visit("Daily7RewardPopup_" + days.ToString());
                }
            }
            else
            {
                checkmark.SetActive(false);
            }
        }
        private IEnumerator particlePlay()
        {

            // The particles start 0.7 seconds after the animation is played.
            yield return new WaitForSeconds(0.7f);
            particle.Play();
        }
        /// <summary>
        /// Days 1 to 6 are matched explicitly; any other value, 7 included, returns the day-7
        /// amount.
        /// </summary>
        private string AmountGift(int day)
        {
            if (day == 1)
            {
                return Variables.Day1CoinsAmount.ToString();
            }
            else if (day == 2)
            {
                return Variables.Day2RocketGAmount.ToString();
            }
            else if (day == 3)
            {
                return Variables.Day3BackAmount.ToString();
            }
            else if (day == 4)
            {
                return  Variables.Day4LightningAmount.ToString();
            }
            else if (day == 5)
            {
                return Variables.Day5EnergyBallAmount.ToString();
            }
            else if (day == 6)
            {
                return Variables.Day6x2Amount.ToString();
            }
            else return Variables.Day7BombAmount.ToString();
        }
        /// <summary>
        /// Builds an array where index var is true and every other index copies Variables, then
        /// hands the whole array to Variables; a var outside 0 to 6 sets no entry true.
        /// </summary>
        public void dayNotificationActivation(int var)
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i == var)
                {
                    dayNotificationActivationArray[i] = true;
                }
                else
                {
                    dayNotificationActivationArray[i] = Variables.dayNotificationActivationArray[i];
                }
            }
            Variables.dayNotificationActivationArray = dayNotificationActivationArray;

        }
        #endregion
    }


}
