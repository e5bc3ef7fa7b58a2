/// <summary>
/// The base of the tiles the balls cannot break: they have no TileHP, so a hit only pulses them.
/// </summary>
public class UnkillableTile : BaseObstacleTile
{
}
