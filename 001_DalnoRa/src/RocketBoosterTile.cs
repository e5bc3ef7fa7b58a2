/// <summary>
/// The base of the three rocket boosters (horizontal, vertical, both).
/// </summary>
public class RocketBoosterTile : BaseBoosterTile
{
}
