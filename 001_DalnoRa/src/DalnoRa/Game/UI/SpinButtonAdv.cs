/*
 * Shows the spin count as "(TotalSpin/MaxSpin)", rewritten each time the object is enabled.
 */
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// A button that shows the number of spins left.
    /// </summary>
    public class SpinButtonAdv : MonoBehaviour
    {
        #region Serialized Fields

        [SerializeField] private Text valueSpin;
        #endregion

        #region Public Methods

        void Awake()
        {
            var text = valueSpin.GetComponent<Text>();
        }

        /// <summary>
        /// Using OnEnable refreshes the text every time the button is shown again. Example:
        /// TotalSpin 2 and MaxSpin 5 give "(2/5)".
        /// </summary>
        private void OnEnable()
        {
            valueSpin.text = "(" + Variables.TotalSpin + "/" + Variables.MaxSpin + ")";
        }

        #endregion
    }


}
