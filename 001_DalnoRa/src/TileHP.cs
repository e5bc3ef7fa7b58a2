using UnityEngine;

/// <summary>
/// A tile's defence as the balls wear it down: each hit lowers hp.newHP, and once a frame the tile
/// takes the new value, shows it and breaks at 0.
/// </summary>
public class TileHP : MonoBehaviour
{
    public prilabex.HP hp;

    private BaseObstacleTile tile;

    private void Awake()
    {
        tile = GetComponent<BaseObstacleTile>();
    }

    private void Update()
    {
        if (hp.newHP == hp.currentHP)
        {
            return;
        }

        hp.currentHP = hp.newHP;
        tile.DefValue = hp.currentHP;
        if (hp.currentHP <= 0)
        {
            tile.OnTileDestroy();
        }
        else
        {
            tile.UpdateTileColor(hp.currentHP);
        }
    }
}
