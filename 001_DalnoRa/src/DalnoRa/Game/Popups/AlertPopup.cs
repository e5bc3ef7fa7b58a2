using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// The alert popup.
    /// </summary>    
    public class AlertPopup : Popup
    {
        #region Variables

        [SerializeField] private Text titleText;
       
        [SerializeField] private Text bodyText;
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Awake this instance.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
        }

        public override void Start()
        {
            base.Start();
        }

        #endregion

        #region UI Callbacks

        /// <summary>
        /// Called when the popup button is pressed.
        /// </summary>
        public void OnButtonPressed()
        {
             // The main button and the close button do the same thing; both only close.
             Close(true);
        }

        /// <summary>
        /// Called when the popup close button is pressed.
        /// </summary>
        public void OnCloseButtonPressed()
        {
            Close(true);
        }

        /// <summary>
        /// Text is set as given, with no localization, so callers pass already translated strings.
        /// </summary>
        public void SetTitle(string text)
        {
            titleText.text = text;
        }
        public void SetText(string text)
        {
            bodyText.text = text;
        }
        #endregion
    }

}
