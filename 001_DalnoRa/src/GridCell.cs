/*
 * Holds one grid slot's link to an obstacle tile and passes destroy or hit requests to whatever
 * handlers subscribe to its three actions. A cell can have two tile references, and GetTile
 * chooses between them by the cell's type. Danger state gives the sprite a tint and an endless
 * fade tween, and ClearDangerState stops that tween again. Start copies the runtime properties
 * into serialized fields.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class GridCell : MonoBehaviour
{
    public Action OnNeedDestroyParent;
    public Action<GridController.WhereKick> OnNeedOneHitTileParent;
    public Action OnNeedDestroyHitTileParent;

    [SerializeField] private SpriteRenderer spriteRender;

    [SerializeField] private CellTypes type = CellTypes.None;

    [SerializeField] private int x;
    [SerializeField] private int y;

    [SerializeField] private Color dangerColor = Color.red;

    private bool isBusy;
    private GridCellStates cellState = GridCellStates.None;

    private Tweener dangerBlink;
        
    private Transform _transform;

    public GridCellStates CellState => cellState;

    public BaseObstacleTile Tile { get; set; }
    public BaseObstacleTile NotRootTile { get; set; }

    public CellTypes CellType { get; set; }

    public bool IsBusy
    {
        get { return isBusy; }
        set { isBusy = value; }
    }

    public int X { get; set; }
    public int Y { get; set; }
    public SpriteRenderer SpriteRender => spriteRender;

    /// <summary>
    /// Root cells return Tile and child cells return NotRootTile. Any other cell type yields null.
    /// </summary>
    public BaseObstacleTile GetTile()
    {
        if (CellType == CellTypes.Root)
        {
            return Tile;
        }
        else if (CellType == CellTypes.Child)
        {
            return NotRootTile;
        }
        else
        {
            return null;
        }
    }

    public void DestroyTileParent()
    {
        OnNeedDestroyParent?.Invoke();
    }

    public void DestroyHitTileParent()
    {
        OnNeedDestroyHitTileParent?.Invoke();
    }

    /// <summary>
    /// The kick direction is passed straight to subscribers. It is None when the caller omits it.
    /// </summary>
    public void OneHitTileParent(GridController.WhereKick whereKick = GridController.WhereKick.None)
    {
        OnNeedOneHitTileParent?.Invoke(whereKick);
    }

    /// <summary>
    /// Only Tile is cleared; NotRootTile keeps its reference.
    /// </summary>
    public void ClearLinkToTile()
    {
        Tile = null;
    }

    #region Danger state for ghost

    public void SetDangerState()
    {
        cellState = GridCellStates.Danger;
        
        spriteRender.color = dangerColor;
        // A loop count of -1 repeats forever. Yoyo fades alpha to 0 over 0.4 seconds and back.
        dangerBlink = spriteRender.DOFade(0f, 0.4f).SetLoops(-1, LoopType.Yoyo);
    }

    public void ClearDangerState()
    {
        cellState = GridCellStates.None;
        
        dangerBlink.Kill();
        // Color.clear hides the sprite once the danger state ends.
        spriteRender.color = Color.clear;
    }
    #endregion
    
    private void OnEnable()
    {
        // Runs on every enable, so the cell always starts out free.
        IsBusy = false;
    }

    private void Start()
    {
        // The properties are mirrored into serialized fields, which Unity shows in the Inspector.
        type = CellType;
        x = X;
        y = Y;
    }
}
