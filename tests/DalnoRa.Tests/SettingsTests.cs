// The settings, language, info, Facebook and alert popups, run from the home screen.
using System.Linq;
using Assets.SimpleAndroidNotifications;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace DalnoRa.Tests
{
    /// <summary>
    /// Scripted input drives the home screen, and each test checks the saved Variables, the logged
    /// output, the scene objects and the stack of open popups. Every test begins with Home(), which
    /// starts the game and closes the day's reward popup so the home screen is on top. Popups()
    /// turns that stack into a readable string for comparison. Tests that need a different starting
    /// state set Variables and call PlayerPrefs.Save before Home(), so the started game reads the
    /// new values.
    /// </summary>
    public class SettingsTests : GameTest
    {
        /// The home screen with the day's reward popup closed.
        HomeScene Home()
        {
            StartGame();
            // StartGame has to come first, because this tap closes the reward popup that appears
            // when the game starts.
            Type("tap OnCloseButtonPressed");
            return Object.FindObjectOfType<HomeScene>();
        }

        static string Popups()
        {
            // Instantiated popups are named with a "(Clone)" suffix, so it is stripped. Names are
            // joined in stack order, for example "SettingsPopup > InfoPopup", and an empty string
            // means no popup is open.
            return string.Join(" > ", Commands.OpenPopups(out _).Select(p => p.name.Replace("(Clone)", "")));
        }

        static string Text(string name)
        {
            // GameObject.Find returns null for a missing or inactive object, so this throws rather
            // than returning an empty text.
            return GameObject.Find(name).GetComponent<Text>().text;
        }

        [Fact]
        public void SoundAndMusicSwitchesReachTheHomeButtonsOnSave()
        {
            Home();
            // Only exactly 1 counts as on: a slider left half way turns the music off.
            Type("tap OnSettingsButtonPressed", "slide soundSlider 0", "slide musicSlider 0.5", "show");
            Assert.Equal(0, Variables.SoundEnabled);
            Assert.Equal(0, Variables.MusicEnabled);
            // The music is muted as soon as the slider moves, without waiting for a save.
            Assert.True(GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute);
            // Until Save is pressed, the home sound button still shows its enabled sprite.
            Assert.True(Logged("Canvas/SoundButton: enabledSprite"));
            Type("tap OnSaveButtonPressed", "show");
            // Save closes the settings popup, so the popup stack is empty.
            Assert.Equal("", Popups());
            Assert.True(Logged("Canvas/SoundButton: disabledSprite"));
            Assert.True(Logged("Canvas/MusicButton: disabledSprite"));
        }

        [Fact]
        public void NotificationsSwitchCancelsThenSchedulesTheReminders()
        {
            Home();
            Type("tap OnSettingsButtonPressed", "slide notificationsSlider 0");
            Assert.Equal(0, Variables.NotificationsEnabled);
            // Switching notifications off clears every scheduled reminder, not just the daily one.
            Assert.Empty(NotificationManager.Scheduled);
            Assert.True(Logged("push_notification_enable {status=False}"));
            Type("slide notificationsSlider 1");
            Assert.Equal(1, Variables.NotificationsEnabled);
            // Switching them back on schedules the reminders again, and the daily reward reminder
            // is among them.
            Assert.Contains(NotificationManager.Scheduled, n => n.Contains("daily reward"));
            Assert.True(Logged("push_notification_enable {status=True}"));
        }

        [Fact]
        public void RatingLightsTheSmileysKeepsTheRatingAndOpensTheStore()
        {
            Home();
            // The 3 is passed to the rate handler as the chosen rating.
            Type("tap OnSettingsButtonPressed", "tap OnButtonRateGame 3");
            Assert.Equal(3, Variables.Evaluation);
            Assert.True(Variables.EvaluationSee);
            Assert.True(Logged("open url: market://details?id=com.example.tilesballs"));
            Assert.True(Logged("rating {value=3}"));
            Color[] colors = Enumerable.Range(1, 5).Select(i => GameObject.Find("Smiley" + i).GetComponent<Image>().color).ToArray();
            // Smileys up to the rating are white and the rest are gray. With a rating of 3,
            // smileys 1 to 3 are white and 4 and 5 are gray.
            Assert.Equal(new[] { Color.white, Color.white, Color.white, Color.gray, Color.gray }, colors);
        }

        [Fact]
        public void HelpMailAndRestoreReachTheirTargets()
        {
            Home();
            // All three buttons are in the settings popup, so they are tapped one after another
            // without closing it.
            Type("tap OnSettingsButtonPressed", "tap OnHelpButtonPressed", "tap OnSendGameReviewMailButtonPressed", "tap OnResetPurchasesButtonPressed");
            Assert.True(Logged("open url: https://www.facebook.com/0000000000000000"));
            Assert.True(Logged("open url: mailto:support@mail.example?subject=GameReview%20Tiles%26balls"));
            Assert.True(Logged("restore purchases"));
        }

        [Fact]
        public void LanguageChoiceChangesTheTextsAndIsKeptAfterARestart()
        {
            Home();
            Type("tap OnSettingsButtonPressed");
            string english = Text("music");
            Type("tap OnLanguageButtonPressed", "tap German");
            // Choosing a language leaves the language popup open over the settings.
            Assert.Equal("SettingsPopup > LanguagePopup", Popups());
            string german = Text("music");
            Assert.NotEqual(english, german);
            // The language popup's own header is re-read in the new language, not only the
            // settings texts.
            Assert.Equal(LocalizationSupport.GetString("cap_header_language_popup"), Text("cap_header_language_popup"));
            Assert.Equal("German", Variables.Language);

            // The choice is written to PlayerPrefs, and the language is reset to English before
            // restarting. This shows that German is read back from the saved prefs and not from
            // state left over from before.
            PlayerPrefs.Save();
            LocalizationSupport.CurrentLanguage = SystemLanguage.English;
            Home();
            Type("tap OnSettingsButtonPressed");
            Assert.Equal(german, Text("music"));
        }

        [Fact]
        public void InfoPopupOpensOverTheSettingsWithItsLinks()
        {
            Home();
            Type("tap OnSettingsButtonPressed", "tap OnInfoButtonPressed", "tap OnConditionsButtonPressed", "tap OnPolicyButtonPressed");
            Assert.Equal("SettingsPopup > InfoPopup", Popups());
            Assert.True(Logged("open url: https://example.com/conditions"));
            Assert.True(Logged("open url: https://example.com/policy"));
            Type("tap OnCloseButtonPressed");
            Assert.Equal("SettingsPopup", Popups());
        }

        [Fact]
        public void FacebookLikeOpensThePageGivesCoinsAndHidesTheButton()
        {
            // Progress is set to exactly the activation level and saved before the start, so the
            // home screen shows the fb button.
            Variables.LevelNeedPlay = Variables.FbActivateLevel;
            PlayerPrefs.Save();
            Home();
            Assert.NotNull(GameObject.Find("fb"));
            int coins = Variables.TotalCoins;
            Type("tap OnFbButtonPressed", "show", "tap OnLikeButtonPressed");
            // The coin reward appears in the like popup as "+" followed by FbCoins.
            Assert.True(Logged("FbLikePopup(Clone)/coinsText: +" + Variables.FbCoins));
            Assert.True(Logged("open url: https://www.facebook.com/0000000000000000"));
            // The reward is added exactly once.
            Assert.Equal(coins + Variables.FbCoins, Variables.TotalCoins);
            Assert.True(Variables.FbDone);
            // After the like, the button is removed from the home screen.
            Assert.Null(GameObject.Find("fb"));
            Assert.Equal("", Popups());
        }

        [Fact]
        public void FacebookButtonIsHiddenBelowItsLevel()
        {
            Home();
            // In a fresh game, progress is below the activation level.
            Assert.True(Variables.LevelNeedPlay < Variables.FbActivateLevel);
            Assert.Null(GameObject.Find("fb"));
        }

        [Fact]
        public void AlertPopupShowsItsTextsAndCloses()
        {
            // As a locked booster button opens it.
            Home().OpenPopup<AlertPopup>("NotActiveBoosterPopup");
            // The short wait lets the popup finish opening before its text is read.
            Type("wait 0.1");
            Assert.Equal(LocalizationSupport.GetString("text_not_active_booster_popup"), Text("text_not_active_booster_popup"));
            Type("tap OnButtonPressed");
            Assert.Equal("", Popups());
        }

        [Fact]
        public void PopupClosedAndOpenedAgainIsReusedWithThePanelBelowTheTop()
        {
            HomeScene home = Home();
            Type("tap OnSettingsButtonPressed", "slide soundSlider 0");
            GameObject settings = Commands.OpenPopups(out _).Single();
            Transform panel = GameObject.Find("Panel").transform;
            // The shared dimming panel always sits directly below the top popup.
            Assert.Equal(settings.transform.GetSiblingIndex() - 1, panel.GetSiblingIndex());

            // A loading popup over it, as the coins shop opens one, moves the panel up and back.
            LoadingPopup loading = null;
            // The callback receives the opened instance, which is kept for the later checks.
            home.OpenPopup<LoadingPopup>("LoadingPopup", popup => loading = popup);
            Assert.Equal(loading.transform.GetSiblingIndex() - 1, panel.GetSiblingIndex());
            loading.Close();
            // Closing the top popup moves the panel back under the settings.
            Assert.Equal(settings.transform.GetSiblingIndex() - 1, panel.GetSiblingIndex());

            Type("tap OnSaveButtonPressed");
            // Save only deactivates the popup and the panel. It does not destroy them.
            Assert.False(panel.gameObject.activeSelf);
            Assert.False(settings.activeSelf);
            Type("tap OnSettingsButtonPressed");
            Assert.Same(settings, Commands.OpenPopups(out _).Single());
            Assert.True(panel.gameObject.activeSelf);
            // The reused popup keeps the slider value set before it was closed.
            Assert.Equal(0f, GameObject.Find("soundSlider").GetComponent<Slider>().value);

            // A popup lost with its scene is made again; the others are still reused.
            Type("tap OnSaveButtonPressed");
            Object.Destroy(loading.gameObject);
            // Destroy takes effect only at the end of the frame, so the wait lets it finish.
            Type("wait 0.1");
            home.OpenPopup<LoadingPopup>("LoadingPopup", popup => loading = popup);
            // Unity's overloaded != treats a destroyed object as null, so this passes only for a
            // newly made popup.
            Assert.True(loading != null);
            loading.Close();
            Type("tap OnSettingsButtonPressed");
            // The settings popup is still the same instance after the loading popup was recreated.
            Assert.Same(settings, Commands.OpenPopups(out _).Single());
        }
    }
}
