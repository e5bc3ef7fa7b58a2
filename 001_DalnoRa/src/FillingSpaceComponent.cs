using UnityEngine;

/// <summary>
/// The cells an obstacle type fills: a box of GetResolutionX by GetResolutionY cells, the cell of
/// the box that stands on the tile's own grid cell (the pivot: its column from the left, its row
/// from the bottom), and which cells of the box are filled, row by row from the top (all of them
/// when none are listed).
/// </summary>
[System.Serializable]
public class FillingSpaceComponent
{
    [SerializeField] private int resolutionX = 1;
    [SerializeField] private int resolutionY = 1;
    [SerializeField] private int xPivot;
    [SerializeField] private int yPivot;
    [SerializeField] private bool[] blocks;

    public int GetResolutionX => resolutionX;
    public int GetResolutionY => resolutionY;
    public int XPivot => xPivot;
    public int YPivot => yPivot;

    public bool IsFilled(int row, int column)
    {
        return blocks == null || blocks.Length == 0 || blocks[row * resolutionX + column];
    }
}
