/*
 * Shows the safe button on the top bar from SafeActivateLevel on, and opens the safe popup by
 * itself while SafeSee is false. After the button subscribes to the safe system, each change
 * callback toggles a full marker and writes either the coin count or a countdown into the label.
 */
using System;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// This class represents the safe button that is displayed on the top bar of screens.
    /// </summary>
    public class SafeButton : MonoBehaviour
    {
        [SerializeField] private HomeScene scene;
        
        [SerializeField] private Text coins;

        [SerializeField] private GameObject full;

        private int amountCoins2;
        private int amountCoins3;

        /// <summary>
        /// Starts subscribing to the change event from the Safe System.
        /// </summary>
        private void Start()
        {
            if (Variables.LevelNeedPlay < Variables.SafeActivateLevel)
            {
                // A deactivated button never subscribes and never reads the package thresholds.
                this.gameObject.SetActive(false);
            }
            else
            {
                amountCoins2 = Variables.SafeCoinsPackage1;
                amountCoins3 = Variables.SafeCoinsPackage2;
                
                PuzzleMatchManager.instance.safeSystem.Subscribe(OnChanged);
                
                if (!Variables.SafeSee)
                {
                    OnButtonPressed();
                }
            }
        }

        /// <summary>
        /// Opens the safe popup when the button is pressed.
        /// </summary>
        public void OnButtonPressed()
        {
            // The scene reference may be unset, in which case nothing opens.
            if (scene != null)
            {
                scene.OpenPopup<SafePopup>("SafePopup");
            }
        }

        private void OnDestroy()
        {
            PuzzleMatchManager.instance.safeSystem.Unsubscribe(OnChanged);
        }

        private void OnChanged(int numCoins, TimeSpan timeSpan, IdDateTime idDateTime)
        {
            // The full marker turns on at SafeCoinsPackage1 or more; e.g. with a threshold of 100,
            // 100 coins shows it and 99 hides it.
            if (numCoins >= amountCoins2)
            {
                full.SetActive(true);        //full = true
                
            }
            else
            {
                full.SetActive(false); //иначе ставим фулл false
            }
            
            // A span of a day or more shows the coin count; under an hour shows mm:ss, e.g. 05:07;
            // otherwise the label shows hh:mm:ss, e.g. 02:05:07.
            if (timeSpan.Days != 0)
            {
                coins.text = numCoins.ToString();
            }
            else if(timeSpan.Hours == 0)
            {
                coins.text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            }
            else if (timeSpan.Days == 0)
            {
                coins.text = String.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
        }
    }
}
