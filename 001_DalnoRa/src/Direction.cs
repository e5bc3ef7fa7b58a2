/// <summary>
/// A side of a grid cell.
/// </summary>
public enum Direction
{
    North,
    South,
    West,
    East
}
