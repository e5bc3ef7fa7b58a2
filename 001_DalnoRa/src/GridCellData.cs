/*
 * Serializable data for one grid cell, including its type and tile.
 */
using DalnoRa.Game.Scenes;
using System;

[System.Serializable]
public class GridCellData
{
    public int type;
    public int defValue;
    public CellTypes cellType;
    public BaseObstacleTile tile;
}
