// The end of a level, played from the home screen on levels 4 (two tiles above the balls: two shots
// win it) and 5 (one move, a bottom row that reaches the critical line in two rounds): the win, the
// continue offer, the loss, the pause and the exit; then the rules they rest on (the score, the
// continue refused without coins, a life spent once per lost level, replay with no life or level).
using System;
using System.Linq;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace DalnoRa.Tests
{
    public class EndGameTests : GameTest
    {
        void StartLevel(int level, int coins = 300)
        {
            // Set after StartGame, because a first run leaves the defaults that StartTests checks,
            // with coins equal to FirstCoins; setting them before could be overwritten.
            StartGame();
            Variables.LevelNeedPlay = level;
            Variables.TotalCoins = coins;
            // The boosters that open at levels 4 and 5 are open already: no popup starts the level.
            Variables.RocketVerticalActivate = true;
            Variables.LightningActivate = true;
            // The first tap closes the first run's daily reward popup; the wait lets the game
            // scene load before any shot.
            Type("tap OnCloseButtonPressed", "tap OnPlayBoosterButtonPressed", "tap OnPlayButtonPressed", "wait 2");
        }

        void Shoot()
        {
            // Aims at a fixed screen point and releases. The five seconds let every ball land, so
            // each later check sees the round finished.
            Type("touch 562.5 1500", "up", "wait 5");
        }

        /// <summary>
        /// Gives the name of the last open popup with "(Clone)" removed, so it can be compared with
        /// a prefab name, or "none" when no popup is open.
        /// </summary>
        static string TopPopup => Commands.OpenPopups(out _).LastOrDefault()?.name.Replace("(Clone)", "") ?? "none";

        [Fact]
        public void ClearingTheLastTileWinsPaysAndGoesOnToTheNextLevel()
        {
            StartLevel(4);
            Shoot();
            Shoot();
            Type("show");
            Assert.Equal("WinPopup", TopPopup);
            // The prefix stops after the move count, so any later fields in the event do not
            // affect the match.
            Assert.True(Logged("level_complete {level=4, EnergyBall=False, RocketHorizontal=False, RocketVertical=False, moves=2,"));
            Assert.True(Logged("level_up {level=5}"));
            // (35 + 2 moves left * 5) * 1.5 for difficulty 2 * 1.3 for a quick level.
            Assert.True(Logged("WinPopup(Clone)/scoreText: 88"));
            // The 300 starting coins plus the 88 score give 388. Lives are still 20 because a win
            // spends none.
            Assert.True(Logged("coins: 388  lives: 20  level: 5"));
            // After a win, replay opens the level just reached, not the one that was won.
            Type("tap OnReplayButtonPressed", "wait 2", "show");
            Assert.True(Logged("Canvas/level_text: Level 5"));
        }

        [Fact]
        public void OutOfMovesDecliningLosesTheLevelAndOneLife()
        {
            StartLevel(5);
            Shoot();
            Type("show");
            Assert.True(Logged("movesGroup/cap_header_moves_popup: Out of Moves!"));
            // Declining the continue and then pressing Escape is what brings the lose popup in
            // this sequence.
            Type("tap OnCloseButtonPressed", "key Escape", "show");
            Assert.Equal("LosePopup", TopPopup);
            Assert.True(Logged("level_fail {level=5, EnergyBall=False, RocketHorizontal=False, RocketVertical=False, TypeDeath=moves"));
            Assert.True(Logged("coins: 300  lives: 19  level: 5"));
            Type("tap OnReplayButtonPressed", "wait 2");
            // Replaying from the lose popup spends no second life for the same loss.
            Assert.Equal(19, Variables.TotalLives);
            Type("key Escape", "tap OnExitButtonPressed", "tap OnExitButtonPressed", "wait 2");
            Assert.Equal("HomeScene", Engine.ActiveScene);
            // Leaving the replayed level through the pause is a second lost level, so 19 drops to
            // 18.
            Assert.Equal(18, Variables.TotalLives);
        }

        [Fact]
        public void ContinuesBuyExtraMovesAndTheBombThatClearsThreeLines()
        {
            StartLevel(5, 5000);
            Shoot();
            Type("tap OnBuyButtonPressed", "show");
            // The continue took the level from 1 move to 4. The one move already used leaves 3.
            Assert.True(Logged("moves left: 3 of 4"));
            // The continue costs 600 coins: 5000 - 4400.
            Assert.Equal(4400, Variables.TotalCoins);
            Shoot();
            Type("show");
            Assert.True(Logged("bombGroup/cap_header_delete_3lines_popup: Danger!"));
            Type("tap OnBuyButtonPressed", "wait 3", "show");
            Assert.Equal("none", TopPopup);
            // The bomb continue adds 3 more moves, 4 + 3 = 7. With 2 moves used, 5 are left.
            Assert.True(Logged("moves left: 5 of 7"));
            // This cell lies in the lines the bomb cleared, so it no longer holds a tile.
            Assert.Null(AppManager.gameManager.GridController.GridCells[6, 0].Tile);
            // The bomb costs 3800 coins: 4400 - 600.
            Assert.Equal(600, Variables.TotalCoins);
        }

        [Fact]
        public void PauseStopsTheBallsAndTheStopwatchUntilPlayGoesOn()
        {
            StartLevel(5);
            // Pausing 0.3 seconds after release catches the balls still in flight. Sound is
            // switched off from the pause popup.
            Type("touch 562.5 1500", "up", "wait 0.3", "tap pauseButton", "tap soundButton");
            int timer = Stopwatch.timer;
            Type("wait 3", "show");
            Assert.Equal(timer, Stopwatch.timer);
            // The three balls are still counted in play after 3 seconds, so paused balls do not
            // land.
            Assert.True(Logged("balls in play: 3"));
            Assert.True(Logged("PausePopup(Clone)/soundButton: disabledSprite"));
            Assert.Equal(0, Variables.SoundEnabled);
            // Resuming lets the same balls land and the stopwatch move on.
            Type("tap OnPlayButtonPressed", "wait 3", "show");
            Assert.True(Logged("balls in play: 0"));
            Assert.True(Stopwatch.timer > timer);
        }

        [Fact]
        public void ExitFromThePauseLosesTheLevelEscapeAsksToo()
        {
            StartLevel(5);
            Type("tap pauseButton", "tap OnExitButtonPressed");
            Assert.Equal("ExitGamePopup", TopPopup);
            Type("tap OnCloseButtonPressed", "key Escape");
            // Escape after closing the exit popup opens the same question again.
            Assert.Equal("ExitGamePopup", TopPopup);
            Type("tap OnExitButtonPressed");
            Assert.Equal("LosePopup", TopPopup);
            Assert.True(Logged("level_quit {level=5"));
            // Quitting counts as a lost level and costs one life: 20 becomes 19.
            Assert.Equal(19, Variables.TotalLives);
        }

        [Fact]
        public void ScoreGrowsWithMovesLeftAndDifficultyAndFallsWithTime()
        {
            StartGame();
            // Score also pays out coins, not only returns the number; the sum check below relies
            // on that.
            var state = new GameState();
            // Difficulty 1: 35 base coins * 1.3 for the shortest time; moves left add nothing.
            Assert.Equal(46, state.Score(4, 0, 1));
            // Difficulty 2: (35 + 4 moves left * 5) * 1.5, then * 1.3 at its shortest time, * 0.7
            // at its longest.
            Assert.Equal(107, state.Score(4, 0, 2));
            // (35 + 20) * 1.5 * 0.7 = 57.75, shown as 58.
            Assert.Equal(58, state.Score(4, 240, 2));
            // The three scores were added to the 300 starting coins.
            Assert.Equal(300 + 46 + 107 + 58, Variables.TotalCoins);
            // At 120 seconds the difficulty 1 time factor is exactly neutral, checked to three
            // decimals.
            Assert.Equal(1.0f, state.coefficient_time(1, 120), 3);
        }

        [Fact]
        public void ContinueIsRefusedWithoutCoinsAndTheCoinsShopOpens()
        {
            // 599 is one coin below the 600 that the continue costs.
            StartLevel(5, 599);
            Shoot();
            Type("tap OnBuyButtonPressed");
            Assert.Equal("BuyCoinsPopup", TopPopup);
            Assert.Equal(599, Variables.TotalCoins);
            // No moves were added: the maximum still equals the moves used.
            Assert.Equal(0, AppManager.gameManager.MovesCountMax - AppManager.gameManager.CurrentMovesCount);
        }

        [Fact]
        public void ReplayWithNoLifeOrNoLevelLeftGoesHomeToSaySo()
        {
            StartLevel(5);
            // The coming loss spends this last life, so replay finds none left.
            Variables.TotalLives = 1;
            Shoot();
            Type("tap OnCloseButtonPressed", "tap OnReplayButtonPressed", "wait 2");
            Assert.Equal("HomeScene", Engine.ActiveScene);
            Assert.Equal("BuyLivesPopup", TopPopup);

            Variables.TotalLives = 5;
            Type("tap OnCloseButtonPressed");
            Variables.LevelNeedPlay = 4;
            // With 4 as the number of levels, winning level 4 leaves no next level to replay.
            PuzzleMatchManager.instance.levelAmount = 4;
            Type("tap OnPlayBoosterButtonPressed", "tap OnPlayButtonPressed", "wait 2");
            Shoot();
            Shoot();
            Type("tap OnReplayButtonPressed", "wait 2");
            Assert.Equal("AllLevelsPassedPopup", TopPopup);
        }

        [Fact]
        public void AWinOpensTheFirstOfferReachedOnceAndReportsTheTriesTheLevelTook()
        {
            StartLevel(5);
            Shoot();
            Type("tap OnCloseButtonPressed");
            Variables.LevelNeedPlay = 4;
            // Winning level 4 reaches level 5, the level this offer is set to open at.
            Variables.VipLevelActivate = 5;
            Type("tap OnReplayButtonPressed", "wait 2");
            Shoot();
            Shoot();
            Assert.Equal("VipGiftPopup", TopPopup);
            Assert.True(Logged("appmetrica: Complexity-2"));
        }
    }
}
