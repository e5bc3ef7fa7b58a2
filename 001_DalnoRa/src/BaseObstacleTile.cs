using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// The base of every tile on the grid. Init takes the settings and the shape of the tile's
/// structure; the tile stands in one cell (its pivot, the Root) and its shape covers the cells
/// around it. Tiles come from Pool and go back to it when destroyed. A tile with a TileHP loses
/// defence when hit and breaks at 0; one without it only shows the hit.
/// </summary>
public class BaseObstacleTile : MonoBehaviour
{
    [SerializeField] protected SpriteRenderer tileSpriteRenderer;
    [SerializeField] protected SpriteRenderer underTile;
    [SerializeField] protected float underTileScaleMin = 1f;
    [SerializeField] protected float underTileScaleMax = 1.1f;
    [SerializeField] protected List<SpriteRenderer> border;
    [SerializeField] protected BoxCollider tileCollider;
    [SerializeField] protected TextMeshPro ProtectionLevelText;
    [SerializeField] protected string touchSound;

    /// <summary>
    /// Called when the tile is destroyed; the grid sets it so the cell drops its link to the tile.
    /// </summary>
    public Action OnTileDestroyEvent;

    private Tweener moveTween;

    public ObstacleTypes ObstacleType { get; private set; }
    public int DefValue { get; set; }
    public bool IsNeedToMove { get; private set; }
    public bool IsKillable { get; private set; }
    public bool IsBooster { get; private set; }
    public TileHP TileHP { get; private set; }

    public int SizeX { get; private set; }
    public int SizeY { get; private set; }
    public int XPivot { get; private set; }
    public int YPivot { get; private set; }
    public bool[,] BlockData { get; private set; }
    public List<GridCell> ListOfOccudiedCells { get; } = new List<GridCell>();

    public GridCell GridCell { get; set; }

    /// <summary>
    /// The tile's holder, which the grid puts into a cell and moves.
    /// </summary>
    public Transform TileParenTransform => transform.parent;

    protected virtual void Awake()
    {
        TileHP = GetComponent<TileHP>();
    }

    public virtual void Init(BaseObstacleStructure structure)
    {
        ObstacleType = structure.ObstacleType;
        IsNeedToMove = structure.IsNeedToMove;
        IsKillable = structure.IsKillable;
        IsBooster = structure.IsBooster;
        tileCollider.isTrigger = structure.IsTrigger;

        FillingSpaceComponent space = structure.FillingSpaceComponent;
        SizeX = space.GetResolutionX;
        SizeY = space.GetResolutionY;
        XPivot = space.XPivot;
        YPivot = space.YPivot;
        BlockData = new bool[SizeY, SizeX];
        for (int j = 0; j < SizeY; j++)
        {
            for (int k = 0; k < SizeX; k++)
            {
                BlockData[j, k] = space.IsFilled(j, k);
            }
        }
    }

    /// <summary>
    /// Sizes the tile to scale of the cells it fills and lays its border. Sizes are multiplied, so
    /// this runs once per tile, after Init.
    /// </summary>
    public void SetupSize(BaseObstacleStructure structure, float scale)
    {
        SetupScale(new Vector3(scale, scale, 1f));
        Border(structure, scale);
    }

    /// <summary>
    /// Readies a tile taken again from the pool; the base has nothing to reset.
    /// </summary>
    public virtual void ReInit()
    {
    }

    protected virtual void SetupScale(Vector3 scaleVector)
    {
        tileSpriteRenderer.size *= scaleVector;
        if (underTile != null)
        {
            underTile.size *= scaleVector;
        }
    }

    protected virtual void AnimateScale()
    {
    }

    public virtual void Border(BaseObstacleStructure structure, float scale)
    {
        BorderScale(scale);
    }

    /// <summary>
    /// Shrinks the border pieces by the gap between tiles, shared over the tile's cells: with scale
    /// 0.9 and SizeX 2 the X factor is 0.95.
    /// </summary>
    public virtual void BorderScale(float scale)
    {
        float k = 1 - scale;
        Vector2 borderSize = new Vector2(1 - k / SizeX, 1 - k / SizeY);
        foreach (SpriteRenderer item in border)
        {
            item.size *= borderSize;
        }
    }

    /// <summary>
    /// Shows the tile's defence: its number, and a pulse of the under-tile.
    /// </summary>
    public virtual void UpdateTileColor(int value)
    {
        if (ProtectionLevelText != null)
        {
            ProtectionLevelText.text = HPstring.Instance.Get(value);
        }
        AnimateScale();
    }

    /// <summary>
    /// Takes damage from the defence through TileHP, as a ball's hit does; a tile without TileHP
    /// takes none.
    /// </summary>
    public virtual void ApplyDamage(int damage = 1)
    {
        if (TileHP != null)
        {
            TileHP.hp.newHP -= damage;
        }
    }

    public void OneHitTile(GridController.WhereKick whereKick)
    {
        if (TileHP != null)
        {
            TileHP.hp.whereKick = whereKick;
        }
        ApplyDamage();
    }

    /// <summary>
    /// A hit that destroys a killable tile whatever its defence (rockets, the energy ball).
    /// </summary>
    public void DestroyHitTile()
    {
        if (IsKillable)
        {
            OnTileDestroy();
        }
    }

    /// <summary>
    /// Clears the cells the tile covers, tells its cell, and gives the tile back to the pool.
    /// </summary>
    public virtual void OnTileDestroy()
    {
        foreach (GridCell cell in ListOfOccudiedCells)
        {
            cell.CellType = CellTypes.Clear;
        }
        ListOfOccudiedCells.Clear();

        OnTileDestroyEvent?.Invoke();
        StopEffects();
        Pool.Instance.ReturnObject(this);
    }

    public virtual void OnTriggerHit(prilabex.Collision collision)
    {
    }

    /// <summary>
    /// A ball's hit on a tile without TileHP: the tile only pulses.
    /// </summary>
    public void OnCollisionHit(prilabex.Collision collision)
    {
        AnimateScale();
    }

    public void DoLocalMoveTile(Vector3 position, float time)
    {
        moveTween = TileParenTransform.DOLocalMove(position, time);
    }

    public virtual void StopEffects()
    {
        if (moveTween != null)
        {
            moveTween.Kill();
        }
    }
}
