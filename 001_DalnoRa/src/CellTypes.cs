/// <summary>
/// What a grid cell holds. The order matters: GridController tests `CellType > 0` for any cell
/// that a tile's shape covers.
/// </summary>
public enum CellTypes
{
    None,
    Clear,
    Root,
    Child
}
