/*
 * Drives one pre-level booster button through four looks: grey when the booster's stored
 * "Activate" flag in PlayerPrefsX is off, a "more" prompt when its stored "Total" count in
 * ZPlayerPrefs is zero, a blue count display, or a sky-blue check mark when the booster is chosen.
 * Init paints the look from those stored values and from the three selection flags kept on
 * PuzzleMatchManager.instance. OnButtonPressed reads the same values and then shows an alert,
 * swaps the start popup for a buy popup, or toggles this booster's selection flag. Both build the
 * prefs keys by appending "Activate" or "Total" to the booster type, so the key text follows the
 * enum member name. CheckMark and Amount are the shared painters.
 */
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// A button that selects or buys a booster before a level starts.
    /// </summary>
    public class BuyBoosterButton : MonoBehaviour
    {
        #region Serialized Fields

        /// <summary>
        /// Type of the booster.
        /// </summary>
        public BoosterType boosterType;

        /// <summary>
        /// Sprites of the booster.
        /// </summary>
        [SerializeField] public SVGImage[] booster;
        /// <summary>
        /// Background image whose sprite is swapped between the grey, blue and sky-blue sprites to
        /// show the button's state.
        /// </summary>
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
        /// Selected sprite of the button.
        /// </summary>
        [SerializeField] public GameObject selectedGroup;


        /// <summary>
        /// Text that displays the booster amount for the player.
        /// </summary>
        [SerializeField] private Text amountText;
        /// <summary>
        /// Sprite for the selected state of the button.
        /// </summary>
        [SerializeField] private Sprite buttonSpriteSkyBlue;
        /// <summary>
        /// Sprite for the inactive state of the button.
        /// </summary>
        [SerializeField] private Sprite buttonSpriteGrey;
        /// <summary>
        /// Sprite for the active state of the button.
        /// </summary>
        [SerializeField] private Sprite buttonSpriteBlue;

        #endregion

        #region Public Methods

        private void Awake()
        {

        }
        /// <summary>
        /// Initializes the booster button.
        /// </summary>
        public void Init()
        {
            // A locked booster hides all three groups, so neither a count, a "more" prompt nor a
            // check mark can show on the grey button.
            if (!PlayerPrefsX.GetBool(boosterType + "Activate"))
            {
                buttonBlue.sprite = buttonSpriteGrey;
                amountGroup.SetActive(false);
                moreGroup.SetActive(false);
                selectedGroup.SetActive(false);
            }
            else
            {
                if (PlayerPrefsX.GetBool(boosterType + "Activate"))
                {
                    // With a stock of zero the button cannot be selected, so only the "more" group
                    // shows, inviting a purchase.
                    if (ZPlayerPrefs.GetInt(boosterType + "Total") == 0)
                    {
                        buttonBlue.sprite = buttonSpriteBlue;
                        amountGroup.SetActive(false);
                        moreGroup.SetActive(true);
                        selectedGroup.SetActive(false);
                    }
                    else
                    {
                        // Selection flags live on PuzzleMatchManager, not on the button, so they
                        // outlast the popup. A selected booster gets a check mark; the others
                        // show their count.
                        if (PuzzleMatchManager.instance.EnergyBall || PuzzleMatchManager.instance.RocketHorizontal || PuzzleMatchManager.instance.RocketVertical)
                        {
                            // Only the three types below are handled here; for any other booster
                            // type, while one of the three flags is set, no branch runs and the
                            // groups keep their current state.
                            switch (boosterType)
                            {
                                case BoosterType.EnergyBall:
                                    if (PuzzleMatchManager.instance.EnergyBall)
                                    {
                                        CheckMark();
                                    }
                                    else
                                    {
                                        Amount();
                                    }
                                    break;
                                case BoosterType.RocketHorizontal:
                                    if (PuzzleMatchManager.instance.RocketHorizontal)
                                    {
                                        CheckMark();
                                    }
                                    else
                                    {
                                        Amount();
                                    }
                                    break;
                                case BoosterType.RocketVertical:
                                    if (PuzzleMatchManager.instance.RocketVertical)
                                    {
                                        CheckMark();
                                    }
                                    else
                                    {
                                        Amount();
                                    }
                                    break;
                            }

                        }
                        else
                        {
                            // No booster is selected yet, so every stocked button shows its count.
                            Amount();
                        }

                    }

                }

            }
        }

        /// <summary>
        /// Called when the player taps on the booster button.
        /// </summary>
     

        public void OnButtonPressed()
        {
            // Tapping a locked booster only shows an alert, and only when the start popup has a
            // scene to open it in.
            if (!PlayerPrefsX.GetBool(boosterType + "Activate"))
            {
                if (StartGamePopup.instance.scene != null)
                {
                    StartGamePopup.instance.scene.OpenPopup<AlertPopup>("NotActiveBoosterPopup");
                }
            }
            else
            {
                if (PlayerPrefsX.GetBool(boosterType + "Activate"))
                {
                    if (ZPlayerPrefs.GetInt(boosterType + "Total") == 0)
                    {
                        if (StartGamePopup.instance.scene != null)
                        {
                            // The start popup is closed before the buy popup opens; the buy
                            // popup's onClose listener then opens a fresh StartGamePopup.
                            StartGamePopup.instance.Close(true);
                            StartGamePopup.instance.scene.OpenPopup<BuyBoostersPopup>("BuyBoostersPopup", popup =>
                            {
                                popup.SetBooster(boosterType);
                                popup.onClose.AddListener(
                                    () => { StartGamePopup.instance.scene.OpenPopup<StartGamePopup>("StartGamePopup", popup2 =>
                                    {
                                        // The reopened popup gets the current selection flags from
                                        // PuzzleMatchManager, so boosters picked before the
                                        // purchase stay picked.
                                        popup2.SetBooster(PuzzleMatchManager.instance.EnergyBall, PuzzleMatchManager.instance.RocketHorizontal, PuzzleMatchManager.instance.RocketVertical);
                                    }); });
                            });
                        }
                    }
                    else
                    {
                        // A tap on a booster that is already selected clears its flag and shows
                        // its count again; any other tap selects it. Example: EnergyBall with
                        // Total 3 and not selected: the first tap shows the check mark and sets
                        // EnergyBall true, and the second tap shows "3" and sets it false.
                        if (boosterType == BoosterType.EnergyBall && PuzzleMatchManager.instance.EnergyBall)
                        {
                            Amount();
                            PuzzleMatchManager.instance.EnergyBall = false;
                        }
                        else if (boosterType == BoosterType.RocketHorizontal && PuzzleMatchManager.instance.RocketHorizontal)
                        {
                            Amount();
                            PuzzleMatchManager.instance.RocketHorizontal = false;
                        }
                        else if (boosterType == BoosterType.RocketVertical && PuzzleMatchManager.instance.RocketVertical)
                        {
                            Amount();
                            PuzzleMatchManager.instance.RocketVertical = false;
                        }
                        else
                        {
                            // Same look as CheckMark, set up inline.
                            buttonBlue.sprite = buttonSpriteSkyBlue;
                            amountGroup.SetActive(false);
                            moreGroup.SetActive(false);
                            selectedGroup.SetActive(true);
                            // Booster types outside these three get the check-mark look but set no
                            // flag on PuzzleMatchManager.
                            switch (boosterType)
                            {
                                case BoosterType.EnergyBall:
                                    PuzzleMatchManager.instance.EnergyBall = true;
                                    break;
                                case BoosterType.RocketHorizontal:
                                    PuzzleMatchManager.instance.RocketHorizontal = true;
                                    break;
                                case BoosterType.RocketVertical:
                                    PuzzleMatchManager.instance.RocketVertical = true;
                                    break;
                            }


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selected look: sky-blue sprite with only the check-mark group visible.
        /// </summary>
        private void CheckMark()
        {
            buttonBlue.sprite = buttonSpriteSkyBlue;
            amountGroup.SetActive(false);
            moreGroup.SetActive(false);
            selectedGroup.SetActive(true);
        }
        /// <summary>
        /// Count look; when the stored Total is zero it changes nothing, so the button keeps
        /// whatever look it already had. Example: Total 5 gives a blue button with amountText "5".
        /// </summary>
        private void Amount()
        {
            if (ZPlayerPrefs.GetInt(boosterType + "Total") != 0)
            {

                buttonBlue.sprite = buttonSpriteBlue;
                amountGroup.SetActive(true);
                moreGroup.SetActive(false);
                selectedGroup.SetActive(false);
                amountText.text = (ZPlayerPrefs.GetInt(boosterType + "Total").ToString());
            }
        }
        /// <summary>
        /// Copies the first image's colour, replaces its alpha with a, and applies it to every
        /// image, so all images end up with the first one's RGB. An empty array throws on image[0].
        /// </summary>
        private void ColorSet(Image[] image, float a)
        {
            var uiColor = image[0].color;
            uiColor.a = a;

            for (int i = 0; i < image.Length; i++)
            {
                image[i].color = uiColor;
            }
        }
        #endregion
    }

}
