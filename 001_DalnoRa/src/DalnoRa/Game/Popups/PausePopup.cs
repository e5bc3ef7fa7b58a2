using DalnoRa.Core;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// The pause popup.
    /// </summary>
    public class PausePopup : Popup
    {
        #region Variables

        /// <summary>
        /// The sound button.
        /// </summary>
        [SerializeField] private GameObject soundButton;
        /// <summary>
        /// The music button.
        /// </summary>
        [SerializeField] private GameObject musicButton;
        /// <summary>
        /// Called when the popup: PausePopup hides
        /// </summary>
        public static event Action OnPausePopupsHide;
        #endregion

        #region Public Methods
        /// <summary>
        /// Called when the popup is created for the first time.
        /// </summary>
        public override void Start()
        {
            base.Start();
            // Reflects the current settings on first display, since the toggle handlers below do
            // not refresh the icons themselves.
            UpdateButtons();
            // The level stopwatch is halted while the popup is open; every path that resumes play
            // must call Stopwatch.StartS to restart it.
            Stopwatch.StopS();

        }

        /// <summary>
        /// Called when the popup is enabled.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
        }

        /// <summary>
        /// Called when the play button is pressed.
        /// </summary>

        public void OnPlayButtonPressed()
        {
            // Listeners are told before the stopwatch restarts and the popup closes, so they run
            // while the popup is still present.
            OnPausePopupsHide?.Invoke();
            Stopwatch.StartS();
            Close(true);
        }

        /// <summary>
        /// Called when the exit button is pressed.
        /// </summary>
        public void OnExitButtonPressed()
        {
            // The exit flow does not restart the stopwatch, so time stays stopped while the exit
            // popup is shown. Closed first: the scene closes the popup on top of its stack.
            Close(true);
            parentScene.OpenPopup<ExitGamePopup>("ExitGamePopup", null, true);
        }

        /// <summary>
        /// Called when the close button is pressed.
        /// </summary>
        public void OnCloseButtonPressed()
        {
            OnPausePopupsHide?.Invoke();
            Stopwatch.StartS();
            Close(true);
        }

        /// <summary>
        /// Called when the sound button is pressed.
        /// </summary>
        public void OnSoundButtonPressed()
        {
            SoundManager.instance.ToggleSound();
        }
        /// <summary>
        /// Called when the Music button is pressed.
        /// </summary>
        public void OnMusicButtonPressed()
        {
            SoundManager.instance.ToggleMusic();
        }

        /// <summary>
        /// Updates all buttons based on sound and music settings.
        /// </summary>
        public void UpdateButtons()
        {
            // A setting counts as on only when it equals exactly 1; any other value shows the off
            // sprite.
            soundButton.GetComponent<SpriteSwapper>().SetEnabled(SoundManager.instance.SoundEnabled == 1);
            musicButton.GetComponent<SpriteSwapper>().SetEnabled(SoundManager.instance.MusicEnabled == 1);
        }
        #endregion
    }
}
