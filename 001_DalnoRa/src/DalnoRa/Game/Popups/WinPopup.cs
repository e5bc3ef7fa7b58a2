using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup is shown when the player completes a level: it shows the coins the level paid,
    /// makes the next level the one to play and reports the win. Replay plays that next level.
    /// </summary>
    public class WinPopup : EndGamePopup
    {
        [SerializeField] private Text scoreText;

        public override void Start()
        {
            base.Start();
            // A win extends the win streak and resets the loss streak.
            Variables.AmountConstantWins++;
            Variables.AmountConstantLosses = 0;
            AnalyticsAll.instance.level_complete(Level, EnergyBall, RocketHorizontal, RocketVertical, _Moves, MovesAdd, BombAdd, Lightning, x2, Back, Time);

            Variables.LevelNeedPlay = Level + 1;
            AnalyticsAll.instance.level_up(Variables.LevelNeedPlay);

            WhenOpenPopup.instance.openAll(WhenOpenPopup.EndGame.Win);
            Singleton<ComplexitySystem>.Instance.Add(WhenOpenPopup.EndGame.Win, Level, _Moves, LevelDifficulty, Time);
        }

        public void SetScore(int score)
        {
            scoreText.text = score.ToString();
        }
    }
}
