using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the tiles. Get hands out a tile of a type with a defence, taken back from those returned
/// or made from the type's structure, each in a holder that the grid puts into a cell;
/// ReturnObject takes a tile off the grid for later use.
/// </summary>
public class Pool : MonoBehaviour
{
    public static Pool Instance { get; private set; }

    [SerializeField] private List<BaseObstacleStructure> structures;
    [SerializeField] private GameSettings gameSettings;

    private readonly List<BaseObstacleTile> freeTiles = new List<BaseObstacleTile>();

    private void Awake()
    {
        Instance = this;
    }

    public BaseObstacleTile Get(ObstacleTypes type, int defValue)
    {
        BaseObstacleTile tile = freeTiles.Find(x => x.ObstacleType == type);
        if (tile != null)
        {
            freeTiles.Remove(tile);
            tile.TileParenTransform.gameObject.SetActive(true);
            tile.ReInit();
        }
        else
        {
            BaseObstacleStructure structure = structures.Find(x => x.ObstacleType == type);
            Transform holder = new GameObject(type.ToString()).transform;
            holder.SetParent(transform, false);
            tile = Instantiate(structure.Prefab, holder);
            tile.Init(structure);
            tile.SetupSize(structure, gameSettings.TileSizeMultiplier);
        }

        tile.DefValue = defValue;
        if (tile.TileHP != null)
        {
            tile.TileHP.hp.currentHP = defValue;
            tile.TileHP.hp.newHP = defValue;
            tile.UpdateTileColor(defValue);
        }
        return tile;
    }

    public void ReturnObject(BaseObstacleTile tile)
    {
        tile.TileParenTransform.SetParent(transform, false);
        tile.TileParenTransform.gameObject.SetActive(false);
        freeTiles.Add(tile);
    }
}
