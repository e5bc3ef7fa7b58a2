/*
 * Builds and runs the grid of cells on which tiles are placed, moved down and broken. Init turns a
 * level's nested integer arrays into cell data. It then sizes the camera and cells, spawns border
 * colliders and cells for n + 20 rows, and places tiles from a pool plus any bought boosters. When
 * a ball round ends, MoveGrid shifts tiles that need moving down the rows and rebuilds which cells
 * each tile covers. After a short delay it reports level complete, game over or continue. Booster
 * and button events damage, destroy or restore tiles, and a snapshot in levelData is refreshed
 * after each change so the move-back button can restore it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DalnoRa.Game.Common;
using prilabex;
using DalnoRa.Core;
using DalnoRa.Game.Scenes;

public class GridController : MonoBehaviour
{
    /// <summary>
    /// Row count of the level; set together with m by every Init and read by other classes through
    /// the static field.
    /// </summary>
    public static int n;
    /// <summary>
    /// Column count; the Level overload of Init sets it to the same value as n, so that grid is
    /// square.
    /// </summary>
    public static int m;

    public static int rocketsSky = 0;

    /// <summary>
    /// Raised once at the end of CreateGrid, carrying the bounds that CreateBorders has just filled
    /// in.
    /// </summary>
    public static event Action<GridBounds> OnGridCreated;
    /// <summary>
    /// Invoked from WaitEndOfMoving and Remove3Lines when no killable tile is left anywhere in the
    /// grid.
    /// </summary>
    public Action OnLevelComplete;
    /// <summary>
    /// A public static field rather than an event, so any class may assign or invoke it; passes
    /// Bomb when the critical row is occupied and Moves when the move limit is reached.
    /// </summary>
    public static Action<RebirthType> OnGameOver;
    /// <summary>
    /// Raised after every move-down pass once the 0.5 s wait is over, before the level state is
    /// checked.
    /// </summary>
    public static event Action OnGridMovingEnds;
    /// <summary>
    /// Raised when a round ends with neither a completed level nor a game over.
    /// </summary>
    public static event Action OnGameContinue;
    /// <summary>
    /// Raised at the end of Remove3Lines whether or not the level got completed there.
    /// </summary>
    public static event Action OnBombMinus3LinesExit;


    public GridCell[,] GridCells { get { return gridCells; } }

    const float REFF_WIDTH = 1125f;
    const float REFF_HEIGHT = 2436f;
    const int BASE_N = 13;
    /// <summary>
    /// Reference column count: cell scale is BASE_M / m, so m = 13 gives scale 1 and m = 26 gives
    /// 0.5, keeping the grid 13 units wide.
    /// </summary>
    const int BASE_M = 13;

    const float BASE_CELL_WIDTH = 1f;

    /// <summary>
    /// Rows allocated beyond n, lying below the visible field, so that tiles moved down always have
    /// a row to land in.
    /// </summary>
    const int EXTRA_Y_SIZE_GRID = 20;
    //счетчик свободных клеток между верхней границей и ячеекй с плиткой
    const int COUNT_OF_FREE_CELLS = 2;

    [SerializeField]
    private GridCell gridCellPrefab;
    [SerializeField]
    private GameBorder gameBordersPrefab;
    [SerializeField]
    private GameObject remove3LinesPrefab;

    [SerializeField]
    private MoveBackLineController moveBackLineControllerPrefab;

    [SerializeField]
    GameSettings gameSettings;

    /// <summary>
    /// Indexed [row, column]; row 0 is the top row and higher row indices sit lower on screen, one
    /// cellHeight apart.
    /// </summary>
    private GridCell[,] gridCells;

    /// <summary>
    /// Orthographic size the camera had before the first grid; zero means it has not been read yet.
    /// </summary>
    private float cameraSize;

    private Vector2 startGridPosition;

    private float width;
    private float height;

    private Vector3 cellScale;
    private float cellWidth;

    private float cellHeight;

    private float scale;
    private float cellScaleFloat;

    public static Vector2 topBorderPosition;
    private GridCellData[,] cellsData;

    private Transform curTransform;



    /// <summary>
    /// Snapshot of every surviving tile's cell, type and defValue; the move-back button rebuilds
    /// the grid from it.
    /// </summary>
    private List<LevelData> levelData = new List<LevelData>();

    /// <summary>
    /// Caches transform on first use so repeated parenting in CreateGrid does not fetch it each
    /// time.
    /// </summary>
    private Transform CurTransform
    {
        get
        {
            if (curTransform == null)
            {
                curTransform = transform;
            }
            return curTransform;
        }
    }

    private TilesFactory tilesFactory;

    private MoveBackLineController moveBackLineController;

    public static GridBounds GridBounds;

    /// <summary>
    /// Set to n + 2 in CreateGrid; row criticalLineYIndex - 1 (n + 1) is the game-over row and row
    /// criticalLineYIndex - 2 (n) is the danger row.
    /// </summary>
    public static int criticalLineYIndex;

    float gridWidth;
    float gridHeight;

    //границы игрового поля
    private float xMinGrid;
    private float xMaxGrid;

    private float yMinGrid;
    private float yMaxGrid;

    public GameManager gameManager;

    /// <summary>
    /// CreateGrid adds the defValue of every level tile to this serialized value.
    /// </summary>
    [Tooltip("Уровень защиты все плиток")]
    [SerializeField]
    int allDefValue;

    /// <summary>
    /// Recomputed per row in CreateGrid with integer division before the float store, so 600 gives
    /// 2, not 2.35.
    /// </summary>
    [Tooltip("Уровень защиты плитки = allDefValue/255")]
    [SerializeField]
    float allDefValueToAllGrid;


    /// <summary>
    /// All handlers are static events, so each subscription here has a matching removal in
    /// OnDisable; otherwise a disabled or destroyed controller would keep receiving them.
    /// </summary>
    private void OnEnable()
    {
        BallsSpawner.OnRoundChangeState += BallsSpawner_OnRoundChangeState;
        GameScene.OnNeedBombExplosion += GameSceneOnOnNeedBombExplosion;
        GameScreen.OnLightningButtonClick += GameScreenOnOnLightningButtonClick;
        GameScreen.OnMoveBackButtonClick += GameScreenOnOnMoveBackButtonClick;
        EnergyBallBoosterTile.OnEnergyBallExplosion += EnergyBallExplosion;
        DestroyingRocket.OnDestroyingRocket += DestroyingTile;

        LaserBoosterTile.OnLaserBoosterTile += LaserBoosterExplosion;
    }

    private void OnDisable()
    {
        BallsSpawner.OnRoundChangeState -= BallsSpawner_OnRoundChangeState;
        GameScene.OnNeedBombExplosion -= GameSceneOnOnNeedBombExplosion;
        GameScreen.OnLightningButtonClick -= GameScreenOnOnLightningButtonClick;
        GameScreen.OnMoveBackButtonClick -= GameScreenOnOnMoveBackButtonClick;
        EnergyBallBoosterTile.OnEnergyBallExplosion -= EnergyBallExplosion;
        DestroyingRocket.OnDestroyingRocket -= DestroyingTile;

        LaserBoosterTile.OnLaserBoosterTile -= LaserBoosterExplosion;
    }

    /// <summary>
    /// Removes every border and every cell of the previous grid; tiles are parented to cells by
    /// CreateTileInCell, so their objects go with the cells.
    /// </summary>
    void DestoroyPrevious()
    {
        foreach (GameBorder border in gameObject.GetComponentsInChildren<GameBorder>())
        {
            Destroy(border.gameObject);
        }
        if (gridCells != null && gridCells.Length > 0)
        {
            foreach (GridCell cell in gridCells)
            {
                Destroy(cell.gameObject);
            }
        }
    }

    /// <summary>
    /// Needs n and m already set; it resets the camera, the move-back line and the cell array, and
    /// CreateGrid must follow to fill that array.
    /// </summary>
    void InitGrid()
    {
        DestoroyPrevious();

        if (moveBackLineController != null)
        {
            Destroy(moveBackLineController.gameObject);
        }

        // Scaled from the camera's size before the first grid, so a second Init does not compound it.
        if (cameraSize == 0)
        {
            cameraSize = Camera.main.orthographicSize;
        }
        // Scales the cached size by the screen's height/width ratio divided by 2.1653333. A screen
        // with that exact ratio keeps the size, and a taller screen (ratio 2.6) gets about 1.2
        // times it, fitting the same grid width.
        Camera.main.orthographicSize = cameraSize * ((float)Screen.height / (float)Screen.width) / 2.1653333f;


        moveBackLineController = Instantiate(moveBackLineControllerPrefab, transform);
        //size of gris EXTRA_Y_SIZE_GRID always more than need
        gridCells = new GridCell[n + EXTRA_Y_SIZE_GRID, m];

        // Float division is needed here, since BASE_M / m in integers would give 0 for any m above
        // 13.
        cellScaleFloat = BASE_M / (float)m;

        cellScale = cellScaleFloat * Vector3.one;
        cellScale.z = 1;

        width = BASE_CELL_WIDTH * m * cellScaleFloat;
        height = BASE_CELL_WIDTH * n * cellScaleFloat;

        cellWidth = BASE_CELL_WIDTH * cellScaleFloat;
        cellHeight = cellWidth;
    }

    /// <summary>
    /// Step order matters: cellsData needs n and m, CreateGrid needs cellsData and InitGrid's
    /// sizes, boosters need placed tiles, and the snapshot comes last so move-back also restores
    /// booster tiles.
    /// </summary>
    public void Init(Level level, TilesFactory tilesFactory)
    {
        this.tilesFactory = tilesFactory;

        n = level.cell;
        m = level.cell;

        cellsData = ConvertArray(level.tiles, n, m);

        InitGrid();

        CreateGrid();

        ApplyBoughtBoostersToGrid(
            PuzzleMatchManager.instance.RocketVertical,
            PuzzleMatchManager.instance.RocketHorizontal,
            PuzzleMatchManager.instance.EnergyBall
        );

        FillTheLevelData();
    }

    /// <summary>
    /// Same sequence as the Level overload, but rows and columns come from the caller and may
    /// differ.
    /// </summary>
    public void Init(int n, int m, int[][][] cellsData, TilesFactory tilesFactory)
    {
        this.tilesFactory = tilesFactory;

        this.cellsData = ConvertArray(cellsData, n, m);

        GridController.n = n;
        GridController.m = m;

        InitGrid();

        CreateGrid();

        ApplyBoughtBoostersToGrid(
            PuzzleMatchManager.instance.RocketVertical,
            PuzzleMatchManager.instance.RocketHorizontal,
            PuzzleMatchManager.instance.EnergyBall
        );

        FillTheLevelData();
    }

    /// <summary>
    /// Each source[i][j] must hold at least two entries, a tile type and a defValue; it assigns the
    /// cellsData field as well as returning it. Example: [3, 25] gives a Root cell of type 3 with
    /// defValue 25, while [0, 25] gives a Clear cell that CreateGrid places no tile in.
    /// </summary>
    private GridCellData[,] ConvertArray(int[][][] source, int n, int m)
    {
        cellsData = new GridCellData[n, m];
        for (int i = 0; i < n; i++)
        {
            for (int j = 0; j < m; j++)
            {
                GridCellData cellData = new GridCellData();
                if (source[i][j][0] == 0)
                {
                    cellData.cellType = CellTypes.Clear;
                }
                else
                {
                    cellData.cellType = CellTypes.Root;
                }
                cellData.type = source[i][j][0];
                cellData.defValue = source[i][j][1];

                cellsData[i, j] = cellData;
            }
        }
        return cellsData;
    }

    /// <summary>
    /// Places four borders a tenth of a cell outside the grid edges and records them in GridBounds.
    /// Example: m = 13 and cellWidth 1 give xMinGrid -6.5, so the left border sits at x = -6.6.
    /// </summary>
    void CreateBorders()
    {
        GameBorder leftBorder = Instantiate(gameBordersPrefab, transform);
        GameBorder rightBorder = Instantiate(gameBordersPrefab, transform);

        GameBorder upBorder = Instantiate(gameBordersPrefab, transform);
        GameBorder downBorder = Instantiate(gameBordersPrefab, transform);

        Vector2 leftPosition = new Vector2(xMinGrid - cellWidth * 0.1f, 0);
        Vector2 rightPosition = new Vector2(xMaxGrid + cellWidth * 0.1f, 0);
        Vector2 upPosition = new Vector2(0, yMaxGrid + cellWidth * 0.1f);
        Vector2 downPosition = new Vector2(0, yMinGrid - cellWidth * 0.1f);

        GridBounds = new GridBounds();
        GridBounds.bottomBound = new Vector2(0, yMinGrid - cellHeight * 0.1f);
        GridBounds.leftBound = leftPosition;
        GridBounds.rightBound = rightPosition;
        GridBounds.upBound = upPosition;
        GridBounds.cellSize = cellHeight;

        // One prefab serves all four sides, so each copy is turned by these angles to face the
        // field.
        float leftAngle = 0;
        float rightAngle = 180;
        float upAngle = 270;
        float downAngle = 90;

        Vector3 spriteSizeHor = new Vector3(1f, 20f, 0.2f);
        Vector3 spriteSizeVer = new Vector3(1f, 15f, 0.2f);

        // The right border reuses the left sizes and centre, and the down border reuses the up
        // ones; horizontal and vertical sprites differ only in length (20 against 15).
        Vector3 leftColyderSize = new Vector3(spriteSizeHor.x, spriteSizeHor.y, spriteSizeHor.z);
        Vector3 upColyderSize = new Vector3(spriteSizeVer.x, spriteSizeVer.y, spriteSizeVer.z);

        Vector3 leftCenter = new Vector3(-spriteSizeHor.x / 2f, 0, 0);
        Vector3 upCenter = new Vector3(-spriteSizeVer.x / 2f, 0, 0);

        leftBorder.BorderTransform.localPosition = leftPosition;
        leftBorder.BorderTransform.localRotation = Quaternion.Euler(0, 0, leftAngle);
        leftBorder.BorderSpriteRenderer.size = spriteSizeHor;

        BoxCollider leftBoxColyder = leftBorder.gameObject.AddComponent<BoxCollider>();
        leftBoxColyder.size = leftColyderSize;
        leftBoxColyder.center = leftCenter;
        addCollider(leftBoxColyder, leftBorder, leftColyderSize, leftCenter);

        rightBorder.BorderTransform.localPosition = rightPosition;
        rightBorder.BorderTransform.localRotation = Quaternion.Euler(0, 0, rightAngle);
        rightBorder.BorderSpriteRenderer.size = spriteSizeHor;

        BoxCollider rightBoxColyder = rightBorder.gameObject.AddComponent<BoxCollider>();
        rightBoxColyder.size = leftColyderSize;
        rightBoxColyder.center = leftCenter;
        addCollider(rightBoxColyder, rightBorder, leftColyderSize, leftCenter);

        upBorder.BorderTransform.localPosition = upPosition;
        upBorder.BorderTransform.localRotation = Quaternion.Euler(0, 0, upAngle);
        upBorder.BorderSpriteRenderer.size = spriteSizeVer;

        BoxCollider upBoxColyder = upBorder.gameObject.AddComponent<BoxCollider>();
        upBoxColyder.size = upColyderSize;
        upBoxColyder.center = upCenter;
        addCollider(upBoxColyder, upBorder, upColyderSize, upCenter);

        downBorder.BorderTransform.localPosition = downPosition;
        downBorder.BorderTransform.localRotation = Quaternion.Euler(0, 0, downAngle);
        downBorder.BorderSpriteRenderer.size = spriteSizeVer;

        BoxCollider downBoxColyder = downBorder.gameObject.AddComponent<BoxCollider>();

        downBoxColyder.size = upColyderSize;
        downBoxColyder.center = upCenter;

        // Marks this instance as the bottom border, the only one flagged here.
        downBorder.DownGameBorder = true;
        addCollider(downBoxColyder, downBorder, upColyderSize, upCenter);
    }


    /// <summary>
    /// Adds two more BoxColliders of widths 0.7 and 0.4 with the given height, depth and centre.
    /// Each border therefore ends up with three overlapping colliders, of widths 1, 0.7 and 0.4.
    /// </summary>
    private void addCollider(BoxCollider boxCollider, GameBorder gameBorder, Vector3 size, Vector3 offset)
    {
        for (int i = 0; i < 2; i++)
        {
            float width = 0;
            if (i == 0)
            {
                width = 0.7f;

            }
            else
            {
                width = 0.4f;
            }
            BoxCollider doper = gameBorder.gameObject.AddComponent<BoxCollider>();
            doper.size = new Vector3(width, size.y, size.z);
            doper.center = offset;
        }
    }

    #region MoveGrid
    /// <summary>
    /// Rows are scanned from the bottom up, so a tile moved into row i + 1 sits in a row already
    /// handled and is not moved twice in one pass. Danger marks from the last round are cleared
    /// first, and CellType is rebuilt afterwards by ApplyBlockModelsForGrid.
    /// </summary>
    private void MoveGrid()
    {
        CancelCellsDangerState();

        for (int i = n + EXTRA_Y_SIZE_GRID - 1; i >= 0; i--)
        {
            for (int j = 0; j < m; j++)
            {
                if ((gridCells[i, j].Tile != null) && gridCells[i, j].Tile.IsNeedToMove)
                {
                    var dataTile = gridCells[i, j].Tile;
                    var cell = gridCells[i + 1, j];

                    // When the cell below is free or holds another moving tile, the tile drops one
                    // row: it is parented one cell up (local y = 1) and eased to the centre over
                    // 0.3 s.
                    if (cell.Tile == null || (cell.Tile != null && cell.Tile.IsNeedToMove))
                    {
                        cell.Tile = dataTile;
                        cell.Tile.TileParenTransform.SetParent(cell.transform);
                        cell.Tile.GridCell = cell;
                        cell.Tile.TileParenTransform.localPosition = new Vector2(0, 1);
                        // The destroy callback is rebound so that breaking the tile later clears
                        // its new cell, not the one it left.
                        dataTile.OnTileDestroyEvent = cell.ClearLinkToTile;
                        dataTile.DoLocalMoveTile(new Vector3(0, 0), 0.3f);

                        gridCells[i, j].Tile = null;
                        gridCells[i, j].CellType = CellTypes.Clear;
                        gridCells[i, j].SpriteRender.color = Color.clear;
                    }
                    else if (cell.Tile != null && !cell.Tile.IsNeedToMove)
                    {
                        int addOtherTile = 1;
                        // Stationary tiles below are skipped until the first cell that is empty or
                        // holds a moving tile; the tile then starts two cells up (local y = 2)
                        // before easing in.
                        while (gridCells[i + addOtherTile, j].Tile != null && !gridCells[i + addOtherTile, j].Tile.IsNeedToMove)
                        {
                            addOtherTile++;
                        }
                        cell = gridCells[i + addOtherTile, j];
                        cell.Tile = dataTile;
                        cell.Tile.TileParenTransform.SetParent(cell.transform);
                        cell.Tile.GridCell = cell;
                        cell.Tile.TileParenTransform.localPosition = new Vector2(0, 2);
                        dataTile.DoLocalMoveTile(new Vector3(0, 0), 0.3f);

                        gridCells[i, j].Tile = null;
                        gridCells[i, j].CellType = CellTypes.Clear;
                        gridCells[i, j].SpriteRender.color = Color.clear;
                        dataTile.OnTileDestroyEvent = cell.ClearLinkToTile;
                    }
                }
            }
        }

        ApplyBlockModelsForGrid();
        StartCoroutine(WaitEndOfMoving());
    }

    /// <summary>
    /// Waits 0.5 s so the 0.3 s slide has finished. The checks then run in priority order: level
    /// complete first, then the critical row, then the move limit, and otherwise the game
    /// continues.
    /// </summary>
    IEnumerator WaitEndOfMoving()
    {
        yield return new WaitForSeconds(0.5f);

        bool isOnGameOver = false;

        if (OnGridMovingEnds != null)
        {
            OnGridMovingEnds();
        }

        if (CheckGridForLevelComplete() && OnLevelComplete != null)
        {
            OnLevelComplete();
        }
        else if (CheckGameOver() && OnGameOver != null)
        {
            isOnGameOver = true;
            OnGameOver(RebirthType.Bomb);
        }
        else if (gameManager.CurrentMovesCount >= gameManager.MovesCountMax && OnGameOver != null)
        {
            OnGameOver(RebirthType.Moves);
        }
        else
        {
            if (OnGameContinue != null)
            {
                OnGameContinue();
            }
        }

        // Only the Bomb game-over sets isOnGameOver, so a Moves game-over can still show the
        // danger marks.
        if (!isOnGameOver && CheckDangerLineReaching())
        {
            SetDangerStateToCells();
        }

        // The snapshot is refreshed after every round, so move-back returns to the state after
        // this round's movement.
        FillTheLevelData();
    }


    /// <summary>
    /// Looks at row n (criticalLineYIndex - 2). Example: n = 10 gives criticalLineYIndex 12, so any
    /// non-Clear cell in row 10 means danger.
    /// </summary>
    bool CheckDangerLineReaching()
    {
        for (int j = 0; j < n; j++)
        {
            if (gridCells[criticalLineYIndex - 2, j].CellType != CellTypes.Clear)
            {
                return true;
            }
        }


        return false;
    }

    /// <summary>
    /// Marks the game-over row and starts a 3 s timer that removes the marks; MoveGrid also removes
    /// them at its start.
    /// </summary>
    void SetDangerStateToCells()
    {
        for (int j = 0; j < n; j++)
        {
            gridCells[criticalLineYIndex - 1, j].SetDangerState();
        }

        StartCoroutine(WaitEndOfCancelCellsDangerState());
    }

    IEnumerator WaitEndOfCancelCellsDangerState()
    {
        yield return new WaitForSeconds(3f);

        CancelCellsDangerState();
    }

    void CancelCellsDangerState()
    {
        for (int j = 0; j < n; j++)
        {
            gridCells[criticalLineYIndex - 1, j].ClearDangerState();
        }
    }

    /// <summary>
    /// True as soon as any cell of row n + 1 is Root or Child, whether that cell holds a tile's
    /// pivot or only part of a larger tile.
    /// </summary>
    bool CheckGameOver()
    {
        for (int j = 0; j < n; j++)
        {
            if (gridCells[criticalLineYIndex - 1, j].CellType != CellTypes.Clear)
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Candidates are Quad1x1 tiles in rows floor(n/2) to n - 3 (rows 5 to 7 for n = 10). The
    /// Bottomsr lists leave out the first and last columns, the Topsr lists take all columns, and
    /// the NotTaked lists keep only tiles with DefValue at most 40.
    /// </summary>
    private void ApplyBoughtBoostersToGrid(bool isRocketV, bool isRocketH, bool isEnergyBall)
    {
        List<GridCell> cellsQuadNotTakedBottomsrHalf = new List<GridCell>();
        List<GridCell> cellsQuadTakedBottomsrHalf = new List<GridCell>();
        List<GridCell> cellsQuadNotTakedTopsrHalf = new List<GridCell>();
        List<GridCell> cellsQuadTakedTopsrHalf = new List<GridCell>();


        int destandHalfOfGrid = Mathf.FloorToInt(n / 2f);
        for (int i = destandHalfOfGrid; i < n - 2; i++)
        {
            for (int j = 0; j < m; j++)
            {
                if (gridCells[i, j].Tile != null && gridCells[i, j].Tile.ObstacleType == ObstacleTypes.Quad1x1 )
                {
                    if (j > 0 && j < m - 1)
                    {
                        if (gridCells[i, j].Tile.DefValue <= 40)
                        {
                            cellsQuadNotTakedBottomsrHalf.Add(gridCells[i, j]);
                        }

                        cellsQuadTakedBottomsrHalf.Add(gridCells[i, j]);

                        if (gridCells[i, j].Tile.DefValue <= 40)
                        {
                            cellsQuadNotTakedTopsrHalf.Add(gridCells[i, j]);
                        }

                        cellsQuadTakedTopsrHalf.Add(gridCells[i, j]);

                    }
                    else
                    {
                        if (gridCells[i, j].Tile.DefValue <= 40)
                        {
                            cellsQuadNotTakedTopsrHalf.Add(gridCells[i, j]);
                        }
                        cellsQuadTakedTopsrHalf.Add(gridCells[i, j]);

                    }
                }
            }
        }

        GridCell cell = null;
        // The energy ball is placed first and only from the inner-column lists, preferring weak
        // tiles; a replaced tile keeps its defValue but changes type.
        if (isEnergyBall)
        {

            if (cellsQuadNotTakedBottomsrHalf.Count > 0)
            {
                cell = cellsQuadNotTakedBottomsrHalf[UnityEngine.Random.Range(0, cellsQuadNotTakedBottomsrHalf.Count)];
            }
            else if (cellsQuadTakedBottomsrHalf.Count > 0)
            {
                cell = cellsQuadTakedBottomsrHalf[UnityEngine.Random.Range(0, cellsQuadTakedBottomsrHalf.Count)];
            }

            if (cell != null)
            {
                int defVal = cell.Tile.DefValue;
                Destroy(cell.Tile.gameObject);
                CreateTileInCell((int)ObstacleTypes.EnergyBall, defVal, cell);
            }
            else
            {
                // With no candidate cell the matching Variables counter is raised instead; the
                // same holds for both rockets below.
                Variables.EnergyBallTotal++;
                if (Debug.isDebugBuild)
                    Debug.Log("not cells to energyball");
            }

        }


        // The chosen cell is dropped from the all-column lists so the rockets placed next cannot
        // pick the same cell.
        if (cell != null)
        {
            if (cellsQuadTakedTopsrHalf.Contains(cell))
            {
                cellsQuadNotTakedTopsrHalf.Remove(cell);
                cellsQuadTakedTopsrHalf.Remove(cell);
            }
            cell = null;
        }


        // The horizontal rocket draws from the all-column lists, again preferring tiles with
        // DefValue at most 40; the vertical rocket follows with what is left.
        if (isRocketH)
        {

            if (cellsQuadNotTakedTopsrHalf.Count > 0)
            {
                cell = cellsQuadNotTakedTopsrHalf[UnityEngine.Random.Range(0, cellsQuadNotTakedTopsrHalf.Count)];
            }
            else if (cellsQuadTakedTopsrHalf.Count > 0)
            {
                cell = cellsQuadTakedTopsrHalf[UnityEngine.Random.Range(0, cellsQuadTakedTopsrHalf.Count)];
            }

            if (cell != null)
            {
                int defVal = cell.Tile.DefValue;
                Destroy(cell.Tile.gameObject);
                CreateTileInCell((int)ObstacleTypes.RocketHorizontal, defVal, cell);
            }
            else
            {
                Variables.RocketHorizontalTotal++;
                if (Debug.isDebugBuild)
                    Debug.Log("not cells to isRocketH");
            }
        }


        if (cell != null)
        {
            if (cellsQuadTakedTopsrHalf.Contains(cell))
            {
                cellsQuadNotTakedTopsrHalf.Remove(cell);
                cellsQuadTakedTopsrHalf.Remove(cell);
            }
            cell = null;
        }

        if (isRocketV)
        {
            if (cellsQuadNotTakedTopsrHalf.Count > 0)
            {
                cell = cellsQuadNotTakedTopsrHalf[UnityEngine.Random.Range(0, cellsQuadNotTakedTopsrHalf.Count)];
            }
            else if (cellsQuadTakedTopsrHalf.Count > 0)
            {
                cell = cellsQuadTakedTopsrHalf[UnityEngine.Random.Range(0, cellsQuadTakedTopsrHalf.Count)];
            }

            if (cell != null)
            {
                int defVal = cell.Tile.DefValue;
                Destroy(cell.Tile.gameObject);
                CreateTileInCell((int)ObstacleTypes.RocketVertical, defVal, cell);
            }
            else
            {
                Variables.RocketVerticalTotal++;
                if (Debug.isDebugBuild)
                    Debug.Log("not cells to isRocketV");
            }
        }
    }


    

    #region ApplyTilesOnGrid
    /// <summary>
    /// Projects the tile's BlockData mask onto the grid around its pivot; no bounds check is made,
    /// so the mask must fit inside the array. Example: SizeY 2, YPivot 0, XPivot 0 and SizeX 2 at
    /// row 5, column 3 cover rows 4 to 5 and columns 3 to 4. The cell at (5, 3) becomes Root and
    /// the others Child.
    /// </summary>
    private void ApplyTileModelToGrid(GridCell[,] cells, BaseObstacleTile tile, int yCellIndex, int xCellIndex)
    {
        tile.ListOfOccudiedCells.Clear();
        for (int j = 0; j < tile.SizeY; j++)
        {
            for (int k = 0; k < tile.SizeX; k++)
            {
                int currentY = yCellIndex - (tile.SizeY - tile.YPivot - 1) + j;
                int currentX = xCellIndex - tile.XPivot + k;

               

                if (tile.BlockData[j,k])
                {
                    if (currentY == yCellIndex && currentX == xCellIndex)
                    {
                        cells[currentY, currentX].CellType = CellTypes.Root;
                    }
                    else
                    {
                        cells[currentY, currentX].CellType = CellTypes.Child;
                    }

                    tile.ListOfOccudiedCells.Add(cells[currentY, currentX]);
                }
            }
        }

        // Every covered cell forwards destroy and hit requests to the owning tile, so a hit on any
        // Child cell damages that one tile.
        foreach (var item in tile.ListOfOccudiedCells)
        {
            item.OnNeedDestroyParent = tile.OnTileDestroy;
            item.OnNeedOneHitTileParent = tile.OneHitTile;
            item.OnNeedDestroyHitTileParent = tile.DestroyHitTile;
        }
    }
    #endregion

    #region CheckLevelState
    /// <summary>
    /// Scans all n + 20 rows; tiles whose IsKillable is false never block completion.
    /// </summary>
    private bool CheckGridForLevelComplete()
    {
        for (int i = 0; i < n + EXTRA_Y_SIZE_GRID; i++)
        {
            for (int j = 0; j < m; j++)
            {
                if ((gridCells[i, j].Tile != null) && gridCells[i, j].Tile.IsKillable)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Clears rows n + 1, n and n - 1 from the bottom up, 0.5 s apart, each with an unparented
    /// effect placed at that row's height. It then refreshes the snapshot before checking for
    /// completion.
    /// </summary>
    IEnumerator Remove3Lines()
    {
        SoundManager.instance.PlaySound("Remove3Lines", false);
        GameObject effect = Instantiate(remove3LinesPrefab, null);
        effect.transform.position = new Vector3(0f, (gridCells[criticalLineYIndex - 1, 0]).transform.position.y, 0);
        DestroyTilesByBomb(criticalLineYIndex - 1);
        yield return new WaitForSeconds(0.5f);
        Destroy(effect.gameObject);

        GameObject effect2 = Instantiate(remove3LinesPrefab, null);
        effect2.transform.position = new Vector3(0f, (gridCells[criticalLineYIndex - 2, 0]).transform.position.y, 0);
        DestroyTilesByBomb(criticalLineYIndex - 2);
        yield return new WaitForSeconds(0.5f);
        Destroy(effect2.gameObject);

        GameObject effect3 = Instantiate(remove3LinesPrefab, null);
        effect3.transform.position = new Vector3(0f, (gridCells[criticalLineYIndex - 3, 0]).transform.position.y, 0);
        DestroyTilesByBomb(criticalLineYIndex - 3);
        yield return new WaitForSeconds(0.5f);
        Destroy(effect3.gameObject);

        FillTheLevelData();
        if (CheckGridForLevelComplete())
        {
            if (OnLevelComplete != null)
            {
                OnLevelComplete();
            }
        }
        if (OnBombMinus3LinesExit != null)
            OnBombMinus3LinesExit();

    }

    /// <summary>
    /// Each cell is set Clear before its tile is told to break, so a callback reading the cell
    /// already sees it empty.
    /// </summary>
    void DestroyTilesByBomb(int yIndex)
    {
        for (int j = 0; j < n; j++)
        {
            if (gridCells[yIndex, j].CellType == CellTypes.Root)
            {
                gridCells[yIndex, j].CellType = CellTypes.Clear;
                gridCells[yIndex, j].Tile.OnTileDestroy();
            }

            if (gridCells[yIndex, j].CellType == CellTypes.Child)
            {
                gridCells[yIndex, j].CellType = CellTypes.Clear;
                gridCells[yIndex, j].DestroyTileParent();
            }
        }
    }

    #endregion

    /// <summary>
    /// The tile comes from the Pool, is centred in the cell and has its local scale reset so that
    /// the cell's scale sizes it. CellType is not set here; ApplyBlockModelsForGrid does that.
    /// </summary>
    private BaseObstacleTile CreateTileInCell(int type, int defValue, GridCell cell)
    {
        var tile = Pool.Instance.Get((ObstacleTypes)type, defValue);
        tile.TileParenTransform.SetParent(cell.transform, true);
        tile.GridCell = cell;
        tile.TileParenTransform.localPosition = Vector3.zero;

        tile.TileParenTransform.localScale = Vector3.one;
        tile.OnTileDestroyEvent = cell.ClearLinkToTile;
        cell.Tile = tile;
        return tile;

    }

    #region CreateGrid
    void CreateGrid()
    {
        // размер сетки + два свободных ряда от верхней границы игрового поля
        criticalLineYIndex = n + COUNT_OF_FREE_CELLS;
        // The field is n + 2 rows tall even though n + 20 rows of cells are created. Example: n =
        // 10 and cellHeight 1 give yMaxGrid 6, so row 0 is centred at 5.5, row 11 at -5.5 and row
        // 12 at -6.5, below the bottom border at -6.1.
        gridHeight = cellHeight * (n + COUNT_OF_FREE_CELLS);
        gridWidth = cellWidth * m;
        //размер сетки на которые она делиться
        yMinGrid = -gridHeight / 2f;
        yMaxGrid = gridHeight / 2f;
        xMinGrid = -gridWidth / 2f;
        xMaxGrid = gridWidth / 2f;

        float localStartX = xMinGrid + cellWidth / 2f;
        float localStartY = yMaxGrid - cellHeight / 2f;

        startGridPosition = new Vector2(localStartX, localStartY);
         Vector2 spawnerTilePosition = startGridPosition;

        //старый вид сетки фактически это рмки игрового поля
        CreateBorders();

        for (int i = 0; i < n + EXTRA_Y_SIZE_GRID; i++)
        {
            for (int j = 0; j < m; j++)
            {
                gridCells[i, j] = Instantiate(gridCellPrefab, CurTransform);
                gridCells[i, j].IsBusy = false;

                gridCells[i, j].transform.localScale = cellScale;

                gridCells[i, j].transform.localPosition = spawnerTilePosition;
                gridCells[i, j].X = j;
                gridCells[i, j].Y = i;

                gridCells[i, j].SpriteRender.color = Color.clear;

                // The i < n guard is required because cellsData has only n rows, while the cell
                // loop runs over n + 20.
                if (i<n && cellsData[i, j].cellType == CellTypes.Root)
                {
                    allDefValue += cellsData[i, j].defValue;
                    CreateTileInCell(cellsData[i, j].type, cellsData[i, j].defValue, gridCells[i, j]);
                }

                spawnerTilePosition.x += cellWidth;
            }
            spawnerTilePosition.x = startGridPosition.x;
            spawnerTilePosition.y -= cellHeight;

            allDefValueToAllGrid = allDefValue / 255;


        }

        ApplyBlockModelsForGrid();
        if (OnGridCreated != null)
        {
            OnGridCreated(GridBounds);
        }
    }

    void ClearPreviosTileModelsOnGrid()
    {
        for (int i = 0; i < n + EXTRA_Y_SIZE_GRID; i++)
        {
            for (int j = 0; j < m; j++)
            {
                gridCells[i, j].CellType = CellTypes.Clear;
                gridCells[i, j].SpriteRender.color = Color.clear;
            }
        }
    }

    /// <summary>
    /// Clears every cell, then lets each tile mark the cells it covers. The check below keeps Root
    /// and Child marks made earlier in this same pass by a tile whose mask reaches into cells
    /// scanned later.
    /// </summary>
    private void ApplyBlockModelsForGrid()
    {
        ClearPreviosTileModelsOnGrid();

        for (int i = 0; i < n + EXTRA_Y_SIZE_GRID; i++)
        {
            for (int j = 0; j < m; j++)
            {
                if (gridCells[i, j].CellType != CellTypes.Child && gridCells[i, j].CellType != CellTypes.Root)
                {
                    gridCells[i, j].CellType = CellTypes.Clear;
                    gridCells[i, j].SpriteRender.color = Color.clear;
                }

                if (gridCells[i, j].Tile != null)
                {
                    ApplyTileModelToGrid(gridCells, gridCells[i, j].Tile, i, j);
                }
            }
        }
    }

    /// <summary>
    /// Takes LightningPercent of the summed DefValue of killable non-booster tiles and spreads it
    /// evenly, handing the shortfall of weak tiles to the tiles visited after them. Example:
    /// DefValues 10, 50 and 60 at 0.5 give 60 to remove at 20 each. The 10 tile drops to 0, the
    /// average becomes 25, and the other two end at 25 and 35.
    /// </summary>
    private void ApplyLightningEffect()
    {
        int allPoints = 0;
        int allTiles = 0;
        foreach (GridCell cell in gridCells)
        {
            if (cell.Tile != null && cell.Tile.IsKillable && !cell.Tile.IsBooster)
            {
                allPoints += cell.Tile.DefValue;
                allTiles++;
            }
        }

        int removePoints = (int)(allPoints * gameSettings.LightningPercent);

        allTiles = 0;
        foreach (GridCell cell in gridCells)
        {
            if (cell.Tile != null && cell.Tile.IsKillable && !cell.Tile.IsBooster)
            {
                allTiles++;
            }
        }

        // Without this return the average below would divide by zero when no eligible tile is
        // left.
        if (allTiles == 0)
        {
            return;
        }
        int avarageDestroyPoints = removePoints / allTiles;


        foreach (GridCell cell in gridCells)
        {
            if (cell.Tile != null && cell.Tile.IsKillable && !cell.Tile.IsBooster)
            {
                if (avarageDestroyPoints > cell.Tile.DefValue)
                {
                    removePoints -= cell.Tile.DefValue;
                    // A tile with no TileHP still counts toward the total and uses up its share of
                    // removePoints, but its values are left unchanged.
                    if (cell.Tile.TileHP != null)
                    {
                        cell.Tile.DefValue = 0;
                        cell.Tile.TileHP.hp.newHP = 0;
                    }
                }
                else
                {
                    removePoints -= avarageDestroyPoints;
                    if (cell.Tile.TileHP != null)
                    {
                        cell.Tile.DefValue -= avarageDestroyPoints;
                        cell.Tile.TileHP.hp.newHP -= avarageDestroyPoints;
                    }
                }

                allTiles -= 1;

                // Integer division drops remainders, so the total removed can fall a few points
                // short of removePoints.
                if (allTiles != 0)
                    avarageDestroyPoints = removePoints / allTiles;

            }
        }
    }

    #endregion

    /// <summary>
    /// Row-major order means yIndexMin ends holding the row of the last visited cell whose CellType
    /// is above zero, which is the largest such row index.
    /// </summary>
    void FillTheLevelData()
    {
        levelData.Clear();
        foreach (GridCell element in gridCells)
        {
            // A tile the lightning brought to 0 breaks on its next frame: it is not kept.
            if (element.Tile != null && (element.Tile.TileHP == null || element.Tile.DefValue > 0))
            {
                LevelData data = new LevelData();
                data.cell = element;
                data.isTileExist = true;
                data.tileType = element.Tile.ObstacleType;
                data.defValue = element.Tile.DefValue;
                levelData.Add(data);
            }
            if (element.CellType > 0)
            {
                yIndexMin = element.Y;
            }
        }
    }

    int yIndexMin = 0;

    /// <summary>
    /// Clears PhysicsBalls.physicsBalls, then for each snapshot entry returns whatever tile is now
    /// in the saved cell to the Pool and creates a fresh tile from the saved type and defValue.
    /// Models are rebuilt afterwards because new tiles carry no cell marks.
    /// </summary>
    private void GameScreenOnOnMoveBackButtonClick()
    {
        PhysicsBalls.physicsBalls = false;
        foreach (LevelData element in levelData)
        {
            if (element.cell.Tile != null)
            {
                element.cell.Tile.StopEffects();
                Pool.Instance.ReturnObject(element.cell.Tile);
            }
            element.cell.Tile = CreateTileInCell((int)element.tileType, element.defValue, element.cell);
        }

        ApplyBlockModelsForGrid();

        //анимация возврата тайлов на места
        moveBackLineController.AnimateEffect(
            new Vector3(0, gridCells[0, 0].transform.position.y + cellHeight, 0),
            new Vector3(0, gridCells[yIndexMin, 0].transform.position.y - (cellHeight * 3), 0),
            0.7f);
    }

    /// <summary>
    /// The snapshot is taken right after the damage, so a later move-back keeps the lightning's
    /// effect.
    /// </summary>
    private void GameScreenOnOnLightningButtonClick()
    {
        ApplyLightningEffect();
        FillTheLevelData();
    }

    private void GameSceneOnOnNeedBombExplosion()
    {
        StartCoroutine(Remove3Lines());
    }

    /// <summary>
    /// Only the End state moves the grid; other round states are ignored.
    /// </summary>
    private void BallsSpawner_OnRoundChangeState(RoundStates roundState)
    {
        if (roundState == RoundStates.End)
        {
            MoveGrid();
        }
    }


    /// <summary>
    /// Hits the eight neighbours of column x, row y with the same destroy path as rockets; cells
    /// outside the n + 20 by m array are skipped.
    /// </summary>
    private void EnergyBallExplosion(int x, int y)
    {
        for (int i = y - 1; i <= y + 1; i++)
        {
            for (int j = x - 1; j <= x + 1; j++)
            {
                if (!(j == x && i == y))
                {
                    if (i >= 0 && j >= 0 && i < n + EXTRA_Y_SIZE_GRID && j < m)
                    {
                        DestroyingTile(j, i);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Takes a column and a row in that order and has no bounds check, so callers must pass cells
    /// inside the array; Clear cells are left alone.
    /// </summary>
    private void DestroyingTile(int x, int y)
    {
        if (gridCells[y, x].CellType == CellTypes.Root)
        {
            gridCells[y, x].CellType = CellTypes.Clear;
            gridCells[y, x].Tile.DestroyHitTile();
        }
        else if (gridCells[y, x].CellType == CellTypes.Child)
        {
            gridCells[y, x].CellType = CellTypes.Clear;
            gridCells[y, x].DestroyHitTileParent();
        }
    }


    /// <summary>
    /// Deals a single hit instead of destroying; a Child cell passes the hit to the tile that
    /// covers it.
    /// </summary>
    private void MinusOneHP(int x, int y, WhereKick whereKick =  WhereKick.None)
    {
        if (gridCells[y, x] != null)
        {
            if (gridCells[y, x].CellType == CellTypes.Root)
            {
                gridCells[y, x].Tile.OneHitTile(whereKick);
            }
            else if (gridCells[y, x].CellType == CellTypes.Child)
            {
                gridCells[y, x].OneHitTileParent(whereKick);
            }
        }
    }

    public enum WhereKick
    {
        None,
        Laser
    }

    /// <summary>
    /// Horizontal hits columns 0 to n - 1 of row y except x; vertical hits rows 0 to m + 1 of
    /// column x except y. Both cases run for Both, and MinusOneHP is called with the Laser kick
    /// type.
    /// </summary>
    private void LaserBoosterExplosion(int x, int y, BoosterDirections type)
    {
        if (type == BoosterDirections.Horizontal || type == BoosterDirections.Both)
        {
            for (int i = 0; i < n; i++)
            {
                if (i != x)
                {
                    MinusOneHP(i, y, WhereKick.Laser);
                }
            }
        }

        if (type == BoosterDirections.Vertical || type == BoosterDirections.Both)
        {
            for (int i = 0; i < m + 2; i++)
            {
                if (i != y)
                {
                    MinusOneHP(x, i, WhereKick.Laser);
                }
            }
        }
    }

    /// <summary>
    /// One entry per surviving tile in FillTheLevelData; isTileExist is set to true for every entry
    /// made there.
    /// </summary>
    private class LevelData
    {
        public GridCell cell;
        public bool isTileExist;
        public ObstacleTypes tileType;
        public int defValue;
    }
}
