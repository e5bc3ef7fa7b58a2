/// <summary>
/// The way a DestroyingRocket flies from its tile.
/// </summary>
public enum DestroyingRocketStates
{
    Down,
    Left,
    Right,
    Up
}
