/*
 * None, at 0, is the default for any unassigned RebirthType field.
 */
namespace DalnoRa.Game.Common
{
    public enum RebirthType
    {
        None,
        Moves,
        Bomb
    }
}
