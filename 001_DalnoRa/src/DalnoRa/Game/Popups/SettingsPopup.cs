/*
 * Lets the player change settings. Start reads the sound, music and notification values into three
 * sliders, and each slider handler writes its value back, with 1 meaning on. The rating smileys
 * are coloured from the saved Evaluation. A rating press saves it, opens the game URL and reports
 * it. Other buttons open the language or info popups, restore purchases, open the Facebook page or
 * start a review mail. Save refreshes the home buttons when the parent scene is a HomeScene, then
 * closes.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup shows the game settings.
    /// </summary>
    
    public class SettingsPopup : Popup
    {
        [SerializeField] private Slider soundSlider;
        [SerializeField] private Slider musicSlider;
        [SerializeField] private Slider notificationsSlider;
        [SerializeField] private AnimatedButton resetProgressButton;
        [SerializeField] private Image resetProgressImage;
        [SerializeField] private GameObject resetPurchases;
        [SerializeField] private Image[] smiley;


        private int currentSound, currentMusic;
        
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        /// <summary>
        /// Called when the object starts.
        /// </summary>
        public override void Start()
        {
            base.Start();
            
            // The restore-purchases object is hidden on every start.
            resetPurchases.SetActive(false);
            
            soundSlider.value = SoundManager.instance.SoundEnabled;
            musicSlider.value = SoundManager.instance.MusicEnabled;
            notificationsSlider.value = Variables.NotificationsEnabled;
            
            
            // Smileys are coloured only when a rating has been saved; an Evaluation of 0 leaves
            // them untouched.
            if (Variables.Evaluation != 0)
            {
                RateGameColor.OnColor(smiley, Variables.Evaluation);
            }
        }

        public void OnSaveButtonPressed()
        {
            var homeScene = parentScene as HomeScene;
            // The as-cast gives null for other parent scenes, so the popup still closes without
            // refreshing anything.
            if (homeScene != null)
            {
                homeScene.UpdateButtons();
            }
            Close(true);
        }

        public void OnResetPurchasesButtonPressed()
        {
            PuzzleMatchManager.instance.IapManager.RestoreButtonClick();
        }
        public void OnHelpButtonPressed()
        {
            FbLike fb = FbLike.instance;
            fb.FBopen();
        }
        
        public void OnLanguageButtonPressed()
        {
            // The popup is loaded by the name "LanguagePopup" but typed as AlertPopup.
            parentScene.OpenPopup<AlertPopup>("LanguagePopup", null, true);
        }

        public void OnInfoButtonPressed()
        {
            parentScene.OpenPopup<InfoPopup>("InfoPopup", null, true);
        }

        public void OnSoundSliderValueChanged()
        {   
            // The slider value is truncated to int and compared with 1, so any value other than 1
            // turns sound off.
            currentSound = (int) soundSlider.value;
            SoundManager.instance.SetSoundEnabled(currentSound == 1);
        }
        
        public void OnMusicSliderValueChanged()
        {   
            currentMusic = (int) musicSlider.value;
            SoundManager.instance.SetMusicEnabled(currentMusic == 1);
        }

        public void OnNotificationsSliderValueChanged()
        {
            Variables.NotificationsEnabled = (int)notificationsSlider.value;
            // A value of 1 schedules all notifications, while any other value cancels them all;
            // analytics is told which way it went.
            if ((int) notificationsSlider.value == 1)
            {
                Assets.SimpleAndroidNotifications.Notification.addAll();
                AnalyticsAll.instance.push_notification_enable(true);
            }
            else
            {
                Assets.SimpleAndroidNotifications.Notification.cancelAll();
                AnalyticsAll.instance.push_notification_enable(false);
            }
        }

        public void OnButtonRateGame(int var)
        {
            RateGameColor.OnColor(smiley, var);
            // The rating is stored and marked as seen before the store page opens, so it is saved
            // even if the player leaves the app there.
            Variables.Evaluation = (int) var;
            Variables.EvaluationSee = true;
            OpenURL.openURL(PuzzleMatchManager.instance.gameUrl);
            AnalyticsAll.instance.rating(var);
        }

        public void OnSendGameReviewMailButtonPressed()
        {
            var subject = MyEscapeURL("GameReview Tiles&balls");
            OpenURL.openURL("mailto:"+PuzzleMatchManager.instance.email+ "?subject=" + subject);
        }

        string MyEscapeURL (string url)
        {
            return WWW.EscapeURL(url).Replace("+","%20");
        }
    }
}
