// The start: the splash scene makes the managers and the home screen comes up with its defaults.
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using DalnoRa.Core;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace DalnoRa.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void FirstRunComesHomeWithTheDefaults()
        {
            StartGame();
            Assert.Equal("HomeScene", Engine.ActiveScene);
            // A first run starts with the configured first coins and full lives.
            Assert.Equal(Variables.FirstCoins, Variables.TotalCoins);
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);
            // Only the first ball kind is unlocked at the start.
            Assert.Equal(new[] { true, false }, Variables.BallActivationArray.Take(2));
            // The first start records an entry time.
            Assert.NotEqual("", Variables.EntryTime);
            Assert.Equal(1, Variables.NotificationsEnabled);
            // Starting schedules at least one notification.
            Assert.Contains(NotificationManager.Scheduled, n => n.Contains("notification"));
            // The daily reward popup is the only one open on the first run.
            Assert.Equal("Daily7RewardPopup(Clone)", Commands.OpenPopups(out _).Single().name);
            // Analytics of screen visits wait for the consent.
            Assert.False(Logged("screen_visit {screen_name=HomeScene}"));
        }

        [Fact]
        public void ConsentIsAskedOnceAndKept()
        {
            StartGame();
            Assert.NotNull(GameObject.Find("GdprWindow"));
            Type("tap AcceptButton");
            // Accepting is saved, and the consent window closes.
            Assert.True(Variables.GDRPToAccept);
            Assert.Null(GameObject.Find("GdprWindow"));
            // A second start in the same test uses the same data folder, so the saved consent is
            // read back.
            StartGame();
            Assert.Null(GameObject.Find("GdprWindow"));
            // After consent, screen visits are logged.
            Assert.True(Logged("screen_visit {screen_name=HomeScene}"));
        }

        [Fact]
        public void SoundAndMusicTogglesAreKeptAfterARestart()
        {
            StartGame();
            // Music is tapped twice and so ends up on again; sound is tapped once and ends off.
            Type("tap OnSoundButtonPressed", "tap OnMusicButtonPressed", "tap OnMusicButtonPressed");
            Assert.Equal(0, Variables.SoundEnabled);
            Assert.Equal(1, Variables.MusicEnabled);
            StartGame();
            Assert.Equal(0, Variables.SoundEnabled);
            // The saved setting also sets the button's sprite after the restart.
            Assert.Equal("disabledSprite", GameObject.Find("SoundButton").GetComponent<UnityEngine.UI.Image>().sprite.name);
        }

        [Fact]
        public void EscapeAsksBeforeQuitting()
        {
            StartGame();
            Type("tap OnCloseButtonPressed", "key Escape");
            Assert.Equal("ExitExitGamePopup(Clone)", Commands.OpenPopups(out _).Last().name);
            Assert.Equal("Do you really want to quit?", GameObject.Find("text_exit_exit_game_popup").GetComponent<UnityEngine.UI.Text>().text);
            Type("tap OnCloseButtonPressed");
            // Closing the question leaves no popup open and does not quit.
            Assert.Empty(Commands.OpenPopups(out _));
            Assert.False(Application.isQuitting);
            Type("key Escape", "tap OnExitButtonPressed");
            Assert.True(Application.isQuitting);
        }

        [Fact]
        public void TheLivesTimerAddsALife()
        {
            StartGame();
            // The next life comes after 3 seconds; the 3.5 seconds run below leave a margin.
            Variables.TimeToNextLife = 3;
            PuzzleMatchManager().livesSystem.RemoveLife();
            Assert.Equal(Variables.MaxLives - 1, Variables.TotalLives);
            Engine.RunSeconds(3.5f);
            Assert.Equal(Variables.MaxLives, Variables.TotalLives);
        }

        /// <summary>
        /// Reaches the manager's shared instance. The method name is the same as the class name, so
        /// the full name is used.
        /// </summary>
        static DalnoRa.Game.Common.PuzzleMatchManager PuzzleMatchManager()
        {
            return DalnoRa.Game.Common.PuzzleMatchManager.instance;
        }
    }
}
