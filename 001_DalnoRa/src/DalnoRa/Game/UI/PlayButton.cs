/*
 * Fills a label once at start with the localized "level" word followed by "current/total", taken
 * from Variables.LevelNeedPlay and PuzzleMatchManager's levelAmount.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    public class PlayButton : MonoBehaviour
    {
        [SerializeField] private Text levelText;

        // Start is called before the first frame update
        void Start()
        {
            levelText.text = LocalizationSupport.GetString("level") + " " + Variables.LevelNeedPlay + "/" + PuzzleMatchManager.instance.levelAmount;
        }
    }
}
