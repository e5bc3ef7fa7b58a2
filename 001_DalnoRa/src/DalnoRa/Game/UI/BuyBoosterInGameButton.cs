/*
 * In-level booster button that greys out locked boosters and otherwise shows either a count or a
 * "more" prompt. When tapped it shows an alert for a locked booster, opens a buy popup when the
 * stock is zero, or spends one booster. Spending raises one of three static events, decrements the
 * matching counter on Variables and calls OnBoosterButtonPressed on the GameScene found in the
 * scene. It then redraws through ifActivate, which reads the stored "Total" count from
 * ZPlayerPrefs. Because the events are static, their subscribers hear presses from every instance
 * of this button.
 */
using System;
using DalnoRa.Core;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.UI;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Common;
namespace DalnoRa.Game.UI
{
    /// <summary>
    /// A button that uses or buys a booster during a level.
    /// </summary>
    public class BuyBoosterInGameButton : MonoBehaviour
    {
        #region Serialized Fields
        /// <summary>
        /// Static, so handlers stay attached across scenes and instances until they are removed;
        /// this class only raises it with false.
        /// </summary>
        public static event Action<bool> OnMoveBackButtonClick;
        public static event Action OnLightningButtonClick;
        public static event Action Onx2ButtonClick;
        /// <summary>
        /// Type of the booster.
        /// </summary>
        public BoosterType boosterType;

        /// <summary>
        /// Game scene that this button is in.
        /// </summary>
        [SerializeField] private GameScene gameScene;
        [SerializeField] public Image buttonBlue;
        /// <summary>
        /// Amount sprite of the button.
        /// </summary>
        [SerializeField] public GameObject amountGroup;

        /// <summary>
        /// More sprite of the button.
        /// </summary>
        [SerializeField] public GameObject moreGroup;
        /// <summary>
        /// Text that displays the booster amount for the player.
        /// </summary>
        [SerializeField] private Text amountText;
        /// <summary>
        /// Sprite for the inactive state of the button.
        /// </summary>
        [SerializeField] private Sprite buttonSpriteGrey;
        #endregion

        #region Public Methods

        private void Awake()
        {

        }

        /// <summary>
        /// Runs once; a locked booster gets the grey sprite with both groups hidden, and ifActivate
        /// never changes the sprite back.
        /// </summary>
        void Start()
        {
            if (!PlayerPrefsX.GetBool(boosterType + "Activate"))
            {
                buttonBlue.sprite = buttonSpriteGrey;
                amountGroup.SetActive(false);
                moreGroup.SetActive(false);

            }
            else
            {
                if (PlayerPrefsX.GetBool(boosterType + "Activate"))
                {
                    ifActivate();


                }

            }
        }


        public void OnButtonPressed()
        {
            if (!PlayerPrefsX.GetBool(boosterType + "Activate"))
            {
                if (gameScene != null)
                {
                    gameScene.OpenPopup<AlertPopup>("NotActiveBoosterPopup");
                }
            }
            else
            {
                if (PlayerPrefsX.GetBool(boosterType + "Activate"))
                {
                    // With no stock, a buy popup opens; its onClose listener runs ifActivate, so a
                    // purchase shows up on this button without a reload.
                    if (ZPlayerPrefs.GetInt(boosterType + "Total") == 0)
                    {
                        if (gameScene != null)
                        {
                            gameScene.OpenPopup<BuyBoostersPopup>("BuyBoostersPopup", popup =>
                            {
                                popup.SetBooster(boosterType);
                                popup.onClose.AddListener(
                                    () => { ifActivate();
                                   });
                            });
                        }
                    }
                    else
                    {
                        // Stocked booster types other than Lightning, x2 and Back spend nothing
                        // here and are only redrawn.
                        if (boosterType == BoosterType.Lightning)
                        {
                            if (OnLightningButtonClick != null)
                            {
                                OnLightningButtonClick();
                            }
                            // The decrement is made on Variables, while the redraw below reads the
                            // count from ZPlayerPrefs.
                            Variables.LightningTotal--;
                            // The GameScene is looked up at press time rather than taken from the
                            // serialized field; if none exists the call throws.
                            FindObjectOfType<GameScene>().OnBoosterButtonPressed(boosterType);
                        }
                        else if (boosterType == BoosterType.x2)
                        {
                            if (Onx2ButtonClick != null)
                            {
                                Onx2ButtonClick();
                            }
                            Variables.x2Total--;
                            FindObjectOfType<GameScene>().OnBoosterButtonPressed(boosterType);
                        }
                        else if (boosterType == BoosterType.Back)
                        {
                            if (OnMoveBackButtonClick != null)
                            {
                              OnMoveBackButtonClick(false);
                            }
                            Variables.BackTotal--;
                            FindObjectOfType<GameScene>().OnBoosterButtonPressed(boosterType);
                        }
                        ifActivate();
                    }
                }
            }
        }
        /// <summary>
        /// Shows the "more" group at zero stock and the count otherwise, without touching the
        /// sprite. Example: a stored Total of 2 sets amountText to "2" and hides "more".
        /// </summary>
        public void ifActivate()
        {
            if (ZPlayerPrefs.GetInt(boosterType + "Total") == 0)
            {
                amountGroup.SetActive(false);
                moreGroup.SetActive(true);
            }
            else
            {
                if (ZPlayerPrefs.GetInt(boosterType + "Total") != 0)
                {

                    amountGroup.SetActive(true);
                    moreGroup.SetActive(false);
                    amountText.text = ZPlayerPrefs.GetInt(boosterType + "Total").ToString();
                }
            }
        }


       #endregion
    }

}
