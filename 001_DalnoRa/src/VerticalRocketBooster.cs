/// <summary>
/// Subtype of RocketBoosterTile that adds no members of its own.
/// </summary>
public class VerticalRocketBooster : RocketBoosterTile {}
