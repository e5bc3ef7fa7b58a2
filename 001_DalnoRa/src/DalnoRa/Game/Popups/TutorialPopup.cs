using DalnoRa.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// Module for show information to player
    /// </summary>
    public class TutorialPopup : Popup
    {
        #region Variables

        /// <summary>
        /// Text show to player.
        /// </summary>
        [SerializeField] private Text textDialog;
        /// <summary>
        /// Shadow animation
        /// </summary>
        [SerializeField] private Animator shadowAnim;
        /// <summary>
        /// Shadow in button animation
        /// </summary>
        [SerializeField] private Image shadow;

        /// <summary>
        /// Starts empty, so a fresh popup has no steps until SetText supplies some.
        /// </summary>
        private List<TextBox> textbox=new List<TextBox>();
        private int number = 0;
        private bool buttonEnable;

        #endregion

        #region Public

        /// <summary>
        /// Set text Tutorial.
        /// </summary>
        /// <param name="textbox">List text for show.</param>
        public void SetText(List<TextBox> textbox)
        {
            // The caller's list is kept by reference, so changes to it later alter the remaining
            // steps; an empty list throws at the first setText.
            this.textbox = textbox;
            number = 0;
            setText(number);
        }
        /// <summary>
        /// Set text Tutorial.
        /// </summary>
        /// <param name="text">Tut leater for show.</param>
        public void SetText(TextTutorial text)
        {
            // A fresh empty list (not the level's own, which SetText(list) kept) means
            // OnButtonPressed finds no next step and closes on the first press.
            textbox = new List<TextBox>();
            number = 0;
            setText(text);
        }
        /// <summary>
        /// The event on button pressed.
        /// </summary>
        public void OnButtonPressed()
        {
            if (buttonEnable)
            {
                // Advances while a further step exists; for three steps the indices go 0, 1, 2 and
                // the press after 2 closes.
                if (textbox.Count > number + 1)
                {
                    number++;
                    setText(number);
                }
                else
                {
                    Close(true);
                }
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Function set text for number textbox
        /// textbox number
        /// </summary>
        private void setText(int number)
        {
            shadow.enabled = true;
            // Presses are ignored until ButtonActivate finishes, so each step is shown for at
            // least three seconds.
            buttonEnable = false;
            shadowAnim.Play("OpenButtonShadow");
            StartCoroutine(ButtonActivate());

            // Step text is turned into a lowercase localization key; names must match the keys in
            // that form.
            textDialog.text= LocalizationSupport.GetString(textbox[number].text.ToString().ToLower()); 
        }
        private void setText(TextTutorial text)
        {
            // A single-message tutorial has no shadow and no delay, so it can be dismissed at
            // once.
            shadow.enabled = false;
            buttonEnable = true;
            textDialog.text = LocalizationSupport.GetString(text.ToString().ToLower());
        }
        private IEnumerator ButtonActivate()
        { 

            // Every step starts its own coroutine, so an older one can unlock the button early if
            // steps change within three seconds.
            yield return new WaitForSeconds(3f);
            buttonEnable = true;
        }

        #endregion
    }
}
