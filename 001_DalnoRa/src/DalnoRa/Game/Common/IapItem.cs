namespace DalnoRa.Game.Common
{
    /// <summary>
    /// One product of the store as the configuration lists it.
    /// </summary>
    public class IapItem
    {
        public string storeId;
        public int numCoins;
        public int discount;
        public bool mostPopular;
        public bool bestValue;
        public int EnergyBall;
        public int RocketG;
        public int Back;
        public int Lightning;
        public CoinIcon coinIcon;
    }

    /// <summary>
    /// The picture of a coins pack; the value indexes the row's list of icons.
    /// </summary>
    public enum CoinIcon
    {
        Icon1,
        Icon2,
        Icon3,
        Icon4,
        Icon5,
        Icon6
    }
}
