using System.Collections.Generic;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// The game settings read from Resources/game_configuration.json.
    /// </summary>
    public class GameConfiguration
    {
        public string log;

        /// <summary>
        /// The coins factor of each level difficulty, from difficulty 1.
        /// </summary>
        public List<float> coefficient_levelDifficulty = new List<float>();

        /// <summary>
        /// For each level difficulty, the fastest and the slowest time in seconds: { min, max }.
        /// </summary>
        public List<List<int>> coefficient_time = new List<List<int>>();

        public Dictionary<BoosterType, int> ingameBoosterAmount = new Dictionary<BoosterType, int>();
        public Dictionary<BoosterType, int> ingameBoosterCost = new Dictionary<BoosterType, int>();

        /// <summary>
        /// The level at which each booster opens: BoosterOpenPopup shows it and gives its free amount.
        /// </summary>
        public Dictionary<BoosterType, int> boosterOpenLevel = new Dictionary<BoosterType, int>();

        /// <summary>
        /// The coins packs of the coins shop, one row each.
        /// </summary>
        public List<IapItem> iapItems = new List<IapItem>();

        public List<IapItem> saleItem = new List<IapItem>();
        public List<IapItem> safeItem = new List<IapItem>();
        public List<IapItem> spinWheelItem = new List<IapItem>();
        public List<IapItem> subscriptionItem = new List<IapItem>();
    }
}
