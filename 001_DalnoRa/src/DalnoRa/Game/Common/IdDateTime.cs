/*
 * Two keys, with Collect as 0 and Buy as 1.
 */
namespace DalnoRa.Game.Common
{
    public enum IdDateTime
    {
        Collect,
        Buy
    }
}
