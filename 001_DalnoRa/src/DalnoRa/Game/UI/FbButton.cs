/*
 * Hides the Facebook button until the player reaches FbActivateLevel or once FbDone is set; the
 * static instance lets other code show or hide it through Set.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.Serialization;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// This class handles the visibility of the Facebook button.
    /// </summary>
    public class FbButton : MonoBehaviour
    {
        [SerializeField] private GameObject fb;
        
        public static FbButton instance;

        private void Awake()
        {
            instance = this; 
        }

        private void Start()
        {
            // The two checks are independent, and either one alone hides the button.
            if (Variables.LevelNeedPlay < Variables.FbActivateLevel)
            {
                fb.SetActive(false);
            }

            if (Variables.FbDone)
            {
                fb.SetActive(false);
            }
        }

        public void Set(bool val)
        {
            fb.SetActive(val);
        }
    }
}
