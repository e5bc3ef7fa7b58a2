using System.Collections.Generic;
using UnityEngine;

namespace GarvaVex
{
    /// <summary>
    /// The settings of the spin wheel, set in the inspector: which turns the popup offers, the
    /// coins a paid turn costs, the skin and the prizes of the wheel's sectors.
    /// </summary>
    public class SpinWheelSetup : MonoBehaviour
    {
        public static SpinWheelSetup Instance;

        public bool adTurn;
        public bool paidTurn;
        public int spinTurnCost;
        public WheelTheme wheelTheme;
        /// <summary>
        /// One prize a sector, in the order of the sectors.
        /// </summary>
        public List<RewardItem> rewardItems;

        private void Awake()
        {
            Instance = this;
        }
    }
}
