/// <summary>
/// The lines a booster clears: its row, its column, or both.
/// </summary>
public enum BoosterDirections
{
    Horizontal,
    Vertical,
    Both
}
