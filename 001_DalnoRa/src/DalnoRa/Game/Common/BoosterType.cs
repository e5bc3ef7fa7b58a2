/*
 * Six booster kinds, matching the first six ItemId members in order.
 */
namespace DalnoRa.Game.Common
{
    public enum BoosterType
    {
        EnergyBall,
        RocketHorizontal,
        RocketVertical,
        Lightning,
        x2,
        Back,
    }
}
