// The tutorial on the board: a tutorial level shows its steps and hand, the accuracy check undoes a
// crooked first shot and lets a straight one count, and a level without a tutorial shows none.
using System;
using System.Linq;
using DalnoRa.Core;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace DalnoRa.Tests
{
    public class TutorialTests : GameTest
    {
        /// This level open, after the first run's daily reward popup is closed.
        void StartLevel(int level)
        {
            StartGame();
            Variables.LevelNeedPlay = level;
            // The boosters these levels unlock are open already, so no unlock popup comes first.
            Variables.EnergyBallActivate = true;
            Variables.RocketHorizontalActivate = true;
            Type("tap OnCloseButtonPressed", "tap OnPlayBoosterButtonPressed", "tap OnPlayButtonPressed", "wait 2");
        }

        static string Hint => Commands.Find("textDialog", null).GetComponent<Text>().text;
        static bool Shown(string name) => Commands.Find(name, null) != null;
        static int Moves => AppManager.gameManager.CurrentMovesCount;

        /// The screen point 30 degrees right of straight up, seen from the ball spawner.
        static string Crooked()
        {
            Vector3 from = Camera.main.WorldToScreenPoint(AppManager.gameManager.BallsSpawner.CurrentSpawnerPosition);
            return FormattableString.Invariant($"touch {from.x + 250} {from.y + 433}");
        }

        [Fact]
        public void ATutorialLevelShowsItsStepsEachLockedThreeSecondsAndTheHandUntilTheFirstTouch()
        {
            StartLevel(1);
            Assert.Equal("Drag to aim, then release to shoot!", Hint);
            Assert.True(Shown("hand"));
            Type("tap OnButtonPressed");
            Assert.Equal("Drag to aim, then release to shoot!", Hint);
            Type("wait 3", "tap OnButtonPressed");
            Assert.Equal("Break all the blocks to win!", Hint);
            Type("wait 3", "tap OnButtonPressed", "show");
            Assert.True(Logged("popups: none"));
            Type("touch 562.5 1500");
            Assert.False(Shown("hand"));
        }

        [Fact]
        public void ACrookedFirstShotIsUndoneAndTheHintComesAgainAStraightOneCounts()
        {
            StartLevel(3);
            Assert.Equal("Don't let the blocks reach the bottom!", Hint);
            Assert.True(Shown("handObj"));
            Type("wait 3", "tap OnButtonPressed", "wait 3", "tap OnButtonPressed");
            Assert.True(Shown("redPoint"));

            Type(Crooked(), "up", "wait 0.5");
            Assert.Equal(1, Moves);
            Assert.False(Shown("redPoint"));
            Type("wait 1.5");
            Assert.Equal(0, Moves);
            Assert.Equal("Missed! Try again: aim at the red dot.", Hint);
            Assert.True(Shown("redPoint"));

            Type("tap OnButtonPressed", "touch 562.5 1500", "up", "wait 2");
            Assert.Equal(1, Moves);
            Assert.False(AppManager.tutorialManager.isCheckAccuracy);

            // The miss hint left the level's own steps: a replay shows them again.
            SceneManager.LoadScene("GameScene");
            Type("wait 2");
            Assert.Equal("Don't let the blocks reach the bottom!", Hint);
        }

        [Fact]
        public void ALevelWithoutATutorialShowsNoneAndDoesNotCheckTheShot()
        {
            StartLevel(2);
            Type("show");
            Assert.True(Logged("popups: none"));
            Assert.False(Shown("hand") || Shown("handObj") || Shown("redPoint"));
            Type(Crooked(), "up", "wait 2");
            Assert.Equal(1, Moves);
        }
    }
}
