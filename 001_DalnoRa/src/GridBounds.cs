using UnityEngine;

/// <summary>
/// Where the borders of the playing field stand, and the size of one cell, in world units.
/// </summary>
public class GridBounds
{
    public Vector2 bottomBound;
    public Vector2 leftBound;
    public Vector2 rightBound;
    public Vector2 upBound;
    public float cellSize;
}
