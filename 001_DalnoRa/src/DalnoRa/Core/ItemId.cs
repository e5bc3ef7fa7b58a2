/*
 * Ten item identifiers; the first six match BoosterType in both name and integer value.
 */
namespace DalnoRa.Core
{
    public enum ItemId
    {
        EnergyBall,
        RocketHorizontal,
        RocketVertical,
        Lightning,
        x2,
        Back,
        Moves,
        Bomb3Lines,
        Lifes,
        Coins
    }
}
