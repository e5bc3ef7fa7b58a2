/*
 * Handles the end of a lost level. Start plays the "Rain" sound and adds one to the loss streak
 * while zeroing the win streak. It sends level_fail analytics and notifies WhenOpenPopup and
 * ComplexitySystem of the loss. Exit and replay stop "Rain" by the same name before the base
 * handling runs.
 */
using System;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup is shown when the player loses a level.
    /// </summary>
    public class LosePopup : EndGamePopup
    {
        protected override void Awake()
        {
            base.Awake();
        }

        public override void Start()
        {
            base.Start();
            // The sound started here runs until OnExitButtonPressed or OnReplayButtonPressed stops
            // it.
            SoundManager.instance.PlaySound("Rain", true);
            Variables.AmountConstantLosses++;
            Variables.AmountConstantWins = 0;
            // Level 0 is skipped for fail analytics, but the streak counters above and the loss
            // notifications below still run for it.
            if (Level !=0)
            {
                AnalyticsAll.instance.level_fail(Level, EnergyBall, RocketHorizontal,  RocketVertical,  typeDeath,  MovesAdd,  BombAdd,  Lightning,  x2, Back, Time);
            }

            WhenOpenPopup.instance.openAll(WhenOpenPopup.EndGame.Loss);
            // Passes the level, the moves, the difficulty and the time of this attempt, with Loss
            // as the outcome.
            Singleton<ComplexitySystem>.Instance.Add(WhenOpenPopup.EndGame.Loss, Level, _Moves, LevelDifficulty, Time);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        public override void OnExitButtonPressed()
        {
            SoundManager.instance.StopSound("Rain");
            base.OnExitButtonPressed();
        }

        public override void OnReplayButtonPressed()
        {
            SoundManager.instance.StopSound("Rain");
            base.OnReplayButtonPressed();
        }
    }
}
