/// <summary>
/// Adds no members, so it behaves exactly as RocketBoosterTile under a separate type.
/// </summary>
public class BothRocketBooster : RocketBoosterTile
{
}
