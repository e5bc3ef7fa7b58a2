/*
 * Runs one shooting round of balls through a spawner state machine plus a separate round state,
 * driven by static events from the game screen, touch translator, grid, popups and bonus tiles.
 * While Idle, touch drags or slider moves set shotDirection and redraw the aiming preview. A
 * release enters Spawning, which fires pooled balls one by one along that direction. Each ball
 * reports back through OnNeedDespawn: the first one fixes the next spawner x, and once every ball
 * is out and back the spawner goes Idle and the round ends. Init must run before any input, since
 * the handlers use the pool and preview drawer it creates.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DalnoRa.Core;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using DalnoRa.Game.Popups;
using DalnoRa.Game.UI;
using PopupsManager = DalnoRa.Game.Scenes.GameScene;

public class BallsSpawner : MonoBehaviour
{
    /// <summary>
    /// Assigning a new value to SpawerState runs that state's entry actions once; assigning the
    /// current value again does nothing.
    /// </summary>
    private enum SpawnerStates
    {
        None,
        Idle,
        Spawning,
        MovingToStartPosition,
        MovingToNewPosition,
        End
    }

    [SerializeField] private int ballsCount = 50;
    [SerializeField] private float deltaSpeedPreview = 0.05f;
    [SerializeField] private Ball ballPrefab;
    [SerializeField] private BallsObjectPool ballsObjectPoolprefab;
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private TextMeshPro ballCountText;
    [SerializeField] private ParticleSystem ball2x;
    [SerializeField] private PreviewDrawer previewDrawerPrefab;
    [SerializeField] private GameSettings gameSettings;
    [SerializeField] public GameManager gameManager;

    private Sprite ballSprite;
    private SpawnerStates spawnerState;
    private RoundStates roundState;

    [Header("Times")]
    [SerializeField] private float returnToHomeTime = 0.5f;

    /// <summary>
    /// Ball count at the start of the last shot, before any x2 doubling; a move back restores it.
    /// </summary>
    [SerializeField] private int previousBallsCount;
    /// <summary>
    /// Balls to fire this shot; it exceeds ballsCount after x2 and is reset to ballsCount on each
    /// return to Idle.
    /// </summary>
    [SerializeField] private int currentBallsCount;

    /// <summary>
    /// Seconds after spawning starts. At this mark balls speed up only if more than half are still
    /// out; at twice this mark they speed up regardless. With 8, the check runs just past 8 s and
    /// the forced boost just past 16 s.
    /// </summary>
    [SerializeField] private float timeToSpeedUpBalls = 8f;
    private float currentTime;
    private bool isTimerStart;
    private bool isBallsSpeededUped;
    private bool isFirstSpeedReach;

    private List<Ball> spawnedBalls = new List<Ball>();

    public static event System.Action<RoundStates> OnRoundChangeState;
    public static event System.Action<Vector3> OnNeedUpdateBallPosition;
    public static event System.Action OnBallsThemselvesReturnedHome;

    private PreviewDrawer previewDrawer;
    private Camera gameCamera;

    private Transform spawnerTransform;

    private float xCoordinate;

    private BallsObjectPool objectPool;

    private GameScreen gameScreen;

    private float ballSize;
    public float BallSize
    {
        get { return ballSize; }
    }

    private Coroutine spawnBallsCoroutine;
    private Coroutine waitForDrawPreviewCoroutine;

    private Vector2 newSpawnerPosition;

    private Vector2 currentSpawnerPosition;
    public Vector2 CurrentSpawnerPosition
    {
        get { return currentSpawnerPosition; }
    }

    private bool isFirstBallReach;
    private bool isAllBallsSpawned;

    private bool isPaused;
    public bool IsPaused
    {
        get { return isPaused; }
        set
        {
            if (isPaused != value)
            {
                isPaused = value;
            }
        }
    }

    private bool isX2;

    private Vector2 shotDirection;

    public PreviewDrawer PreviewDrawer
    {
        get { return previewDrawer; }
    }

    private Vector2 previousTouchPosition;
    private Vector2 currentTouchPosition;

    /// <summary>
    /// Pushes the flag into PhysicsBalls.speedBoost only when it actually changes.
    /// </summary>
    private bool IsBallsSpeededUped
    {
        get { return isBallsSpeededUped; }
        set
        {
            if (isBallsSpeededUped != value)
            {
                BallsSpawnerOnOnNeedChangeBallsSpeed(value);
                
                isBallsSpeededUped = value;
            }
        }
    }

    /// <summary>
    /// moveBack, or any value while no rockets are in the sky, is applied at once. Otherwise a
    /// polling coroutine starts, and it later sets End rather than the requested value. Each such
    /// call while rockets remain starts another poll.
    /// </summary>
    public RoundStates RoundState
    {
        get { return roundState; }
        set
        {
            if (roundState != value)
            {
                if (value == RoundStates.moveBack || GridController.rocketsSky == 0)
                {
                    _SetRoundState(value);
                }
                else 
                {
                    StartCoroutine(WaitForBoosters());
                }
            }
        }
    }

    /// <summary>
    /// Listeners receive moveBack, but the stored state then becomes End, so a later RoundState =
    /// End is ignored by the setter's inequality check.
    /// </summary>
    private void _SetRoundState(RoundStates value)
    {
        roundState = value;
        OnRoundChangeState?.Invoke(value);
        
        if (value == RoundStates.moveBack)
        {
            roundState = RoundStates.End;
        }
    }

    private SpawnerStates SpawerState
    {
        get { return spawnerState; }
        set
        {
            if (spawnerState != value)
            {
                spawnerState = value;

                switch (value)
                {
                    case SpawnerStates.None:
                        break;
                    // Idle entry resets every per-shot flag, drops any x2 extra by restoring
                    // currentBallsCount from ballsCount, and moves the spawner to the landing
                    // point chosen during the shot.
                    case SpawnerStates.Idle:
                        OnNeedUpdateBallPosition?.Invoke(newSpawnerPosition);

                        currentSpawnerPosition = newSpawnerPosition;
                        currentBallsCount = ballsCount;
                        isFirstBallReach = false;
                        isFirstSpeedReach = false;
                        IsBallsSpeededUped = false;
                        isTimerStart = false;
                        isX2 = false;

                        ballCountText.text = ballsCount.ToString();

                        transform.position = newSpawnerPosition;

                        PopupsManager.Instance.BeforeMoveUI();
                        break;
                    case SpawnerStates.Spawning:

                        // After x2 the x2 handler has already stored the pre-doubling count, so it
                        // is not overwritten here with the doubled count.
                        if (!isX2)
                        {
                            previousBallsCount = currentBallsCount;
                        }

                        isAllBallsSpawned = false;

                        isTimerStart = true;
                        currentTime = 0;
                        spawnBallsCoroutine = StartCoroutine(SpawnBallsCourotine());
                        RoundState = RoundStates.Start;

                        PopupsManager.Instance.DuringMoveUI();
                        if (AppManager.tutorialManager.isCheckAccuracy)
                        {
                            StartCoroutine(AppManager.tutorialManager.CheckAccuracy(shotDirection));
                        }
                        break;
                    // Stops further spawning and sends balls still in flight to the new landing
                    // point.
                    case SpawnerStates.MovingToNewPosition:

                        isAllBallsSpawned = false;

                        if (spawnBallsCoroutine != null)
                        {
                            StopCoroutine(spawnBallsCoroutine);
                        }

                        foreach (var ball in spawnedBalls)
                        {
                            ball.ReturnToHome(newSpawnerPosition, returnToHomeTime);
                        }

                        break;
                    case SpawnerStates.MovingToStartPosition:

                        isAllBallsSpawned = false;

                        if (spawnBallsCoroutine != null)
                        {
                            StopCoroutine(spawnBallsCoroutine);
                        }
                        
                        foreach (var ball in spawnedBalls)
                        {
                            ball.ReturnToHome(currentSpawnerPosition, returnToHomeTime);
                        }
                        // Resetting the target makes the following Idle entry put the spawner back
                        // where the shot started.
                        newSpawnerPosition = currentSpawnerPosition;
                        break;
                    case SpawnerStates.End:
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void Init()
    {
        SpawerState = SpawnerStates.None;
        RoundState = RoundStates.None;

        // Loads the sprite from the Resources folder "Ball" by the name held in Variables.Ball.
        ballSprite = Resources.Load<Sprite>("Ball/" + Variables.Ball);
        spriteRenderer.sprite = ballSprite;
        ballSize = ballPrefab.BallCircleCollider.radius;
        xCoordinate = 0;

        previewDrawer = Instantiate(previewDrawerPrefab, transform);
        objectPool = Instantiate(ballsObjectPoolprefab);

        previewDrawer.Init(ballSize);
        objectPool.SetPrefab(ballPrefab);

        // The first screen prefab is cast to GameScreen; if it is another type, the cast throws
        // InvalidCastException.
        gameScreen = (GameScreen)AppManager.guiManager.ScreenPrefabs[0];
    }

    private void OnEnable()
    {
        GameScreen.OnMoveBackButtonClick += GameScreenOnOnMoveBackButtonClick;
        GameScreen.OnSliderValueChanged += GameScreen_OnSliderValueChanged;
        GameScreen.OnNeedAllBallsHome += GameScreen_OnNeedAllBallsHome;
        GameScreen.OnPauseButtonClick += GameScreenOnOnPauseButtonClick;
        GameScreen.Onx2ButtonClick += GameScreenOnOnx2ButtonClick;
        GameScreen.OnHandlerRelease += GameScreenOnOnHandlerRelease;
        GameScreen.OnHandlerExit += GameScreenOnOnHandlerExit;

        // Touch begin and drag share one handler, so a single tap already aims and draws the
        // preview.
        CanvasEventTranslator.OnTouchBegin += CanvasEventTranslator_OnTouchDrag;
        CanvasEventTranslator.OnTouchDrag += CanvasEventTranslator_OnTouchDrag;
        CanvasEventTranslator.OnTouchEnd += CanvasEventTranslatorOnOnTouchEnd;
        CanvasEventTranslator.OnTouchExit += CanvasEventTranslatorOnOnTouchExit;

        GridController.OnGridCreated += GridControllerOnOnGridCreated;
        PausePopup.OnPausePopupsHide += PausePopupOnOnPausePopupsHide;
        ExitGamePopup.OnExitPopupsHide += PausePopupOnOnPausePopupsHide;
        BonusItemTile.OnPlusBallCollected += BonusItemTileOnOnPlusBallCollected;
    }

    private void OnDisable()
    {
        GameScreen.OnMoveBackButtonClick -= GameScreenOnOnMoveBackButtonClick;
        GameScreen.OnSliderValueChanged -= GameScreen_OnSliderValueChanged;
        GameScreen.OnPauseButtonClick -= GameScreenOnOnPauseButtonClick;
        GameScreen.OnHandlerRelease -= GameScreenOnOnHandlerRelease;
        GameScreen.OnNeedAllBallsHome -= GameScreen_OnNeedAllBallsHome;
        GameScreen.Onx2ButtonClick -= GameScreenOnOnx2ButtonClick;
        GameScreen.OnHandlerExit -= GameScreenOnOnHandlerExit;

        CanvasEventTranslator.OnTouchBegin -= CanvasEventTranslator_OnTouchDrag;
        CanvasEventTranslator.OnTouchDrag -= CanvasEventTranslator_OnTouchDrag;
        CanvasEventTranslator.OnTouchEnd -= CanvasEventTranslatorOnOnTouchEnd;
        CanvasEventTranslator.OnTouchExit -= CanvasEventTranslatorOnOnTouchExit;

        GridController.OnGridCreated -= GridControllerOnOnGridCreated;
        PausePopup.OnPausePopupsHide -= PausePopupOnOnPausePopupsHide;
        ExitGamePopup.OnExitPopupsHide -= PausePopupOnOnPausePopupsHide;
        BonusItemTile.OnPlusBallCollected -= BonusItemTileOnOnPlusBallCollected;
    }

    /// <summary>
    /// Example with timeToSpeedUpBalls 8 and ballsCount 50: at 8.1 s with 30 balls out, 60 &gt; 50,
    /// so balls boost at once. With 20 out, the boost waits until past 16 s, where the timer also
    /// stops.
    /// </summary>
    private void Update()
    {
        if (isTimerStart && !IsPaused)
        {
            currentTime += Time.deltaTime;

            if (currentTime > timeToSpeedUpBalls && !isFirstSpeedReach)
            {
                isFirstSpeedReach = true;

                if (CheckIsCanSpeedUpBalls())
                {
                    IsBallsSpeededUped = true;
                }
            }

            if (currentTime > timeToSpeedUpBalls * 2 && !IsBallsSpeededUped)
            {
                IsBallsSpeededUped = true;
                isTimerStart = false;
            }
        }

        // SpawnBalls only acts while Idle, so the key cannot start a second volley mid-shot.
        if (Input.GetKeyDown("space"))
        {
            SpawnBalls();
        }
    }

    /// <summary>
    /// Setting both counts equal means a move back before any shot restores the same count.
    /// </summary>
    public void Init2(Camera gameCamera, int ballsCount)
    {
        this.ballsCount = ballsCount;
        this.gameCamera = gameCamera;
        currentBallsCount = ballsCount;
        previousBallsCount = ballsCount;
        ballCountText.text = ballsCount.ToString();
    }

    public void SetupForLevel(int ballsCount)
    {
        this.ballsCount = ballsCount;
        currentBallsCount = ballsCount;
        previousBallsCount = ballsCount;
    }

    private void BallsSpawnerOnOnNeedChangeBallsSpeed(bool isIncrease)
    {
        if (isIncrease)
        {
            PhysicsBalls.speedBoost = true;
        }
        else
        {
            PhysicsBalls.speedBoost = false;
        }
    }
    
    /// <summary>
    /// Checks about every 0.3 s plus one frame until no rockets remain, then ends the round.
    /// </summary>
    IEnumerator WaitForBoosters()
    {
        while (GridController.rocketsSky != 0)
        {
            yield return new WaitForSeconds(0.3f);
            yield return null;
        }
        RoundState = RoundStates.End;
    }

    /// <summary>
    /// True when more than half of ballsCount is still in flight; with 50 balls that needs at least
    /// 26.
    /// </summary>
    private bool CheckIsCanSpeedUpBalls()
    {
        return spawnedBalls.Count * 2 > ballsCount;
    }

    private void SpawnBalls()
    {
        if (SpawerState == SpawnerStates.Idle)
        {
            SpawerState = SpawnerStates.Spawning;
        }
    }

    /// <summary>
    /// The pause check runs before each delay, so pausing holds back the next ball. The loop bound
    /// is re-read on every pass, so an x2 press during spawning makes the extra balls fire in the
    /// same volley.
    /// </summary>
    private IEnumerator SpawnBallsCourotine()
    {
        PhysicsBalls.speedBoost = false;
        PhysicsBalls.physicsBalls = true;
        for (int i = 0; i < currentBallsCount; i++)
        {
            while (IsPaused)
            {
                yield return null;
            }
            yield return new WaitForSeconds(gameSettings.DelayBetweenShots);

            // Shows the balls left after this one: with 10 balls the first shot shows 9 and the
            // last shows 0.
            ballCountText.text = (currentBallsCount - i - 1).ToString();

            Ball ball = objectPool.Get();
            spawnedBalls.Add(ball);
            ball.BallSpriteRenderer.sprite = ballSprite;
            ball.gameObject.SetActive(true);
            ball.OnNeedDespawn += OnNeedDespawn;
            ball.ObjectTransform.localPosition = transform.position;
            ball.GetComponent<BallData>().data.Transform = transform.position;
            // The normalized aim is scaled by 100 for the ball's direction data.
            ball.GetComponent<BallData>().data.Direction = new Vector3(shotDirection.x * 100, shotDirection.y * 100, 0);
            ball.isYminToDestroy = false;
        }
        
        // Lets OnNeedDespawn end the round only after the last ball has been fired.
        isAllBallsSpawned = true;
        // If a ball has already landed, newSpawnerPosition holds its x, so the spawner slides
        // there while the rest return.
        transform.DOMoveX(newSpawnerPosition.x, returnToHomeTime, false);
    }

    /// <summary>
    /// Counts the label up from the old to the new total. With x2 on 10 balls the label shows 11 to
    /// 20, 0.05 s apart, about 0.5 s overall.
    /// </summary>
    private IEnumerator IncreaseBalls(float time)
    {
        for (int i = previousBallsCount; i < currentBallsCount; i++)
        {
            ballCountText.text = (i + 1).ToString();
            
            yield return new WaitForSeconds(time);

        }
    }
    
    /// <summary>
    /// The drawer is re-initialised after clearing so the next preview starts from a fresh state.
    /// </summary>
    private void ClearPreview()
    {
        previewDrawer.ClearPreview();
        previewDrawer.Init(ballSize);
    }

    private void DrawPreview()
    {
        previewDrawer.AppearPreview();
        DrawPreviewStart();
    }
    
    private void DrawPreviewStart()
    {
        previewDrawer.DrawPreview(transform.position, shotDirection);
    }
    
    /// <summary>
    /// Only the first returning ball sets the landing x; y stays on the spawner's row.
    /// </summary>
    private void OnNeedDespawn(Ball ball)
    {
        if (!isFirstBallReach)
        {
            isFirstBallReach = true;

            newSpawnerPosition = new Vector2(ball.BallTransform.position.x ,currentSpawnerPosition.y);
        }

        spawnedBalls.Remove(ball);
        ball.Despawn(objectPool, newSpawnerPosition);
        ball.OnNeedDespawn -= OnNeedDespawn;
        // Balls that return while spawning continues do not end the round, because
        // isAllBallsSpawned is still false.
        if (spawnedBalls.Count <= 0 && isAllBallsSpawned)
        {
            OnBallsThemselvesReturnedHome?.Invoke();
            SpawerState = SpawnerStates.Idle;
            RoundState = RoundStates.End;
        }
    }

    /// <summary>
    /// Idle is entered one frame later, and its entry snaps the spawner to newSpawnerPosition.
    /// </summary>
    private IEnumerator WaitForBallsMoveHome(float time)
    {
        transform.DOMoveX(newSpawnerPosition.x, returnToHomeTime, false);
        yield return null;
        SpawerState = SpawnerStates.Idle;
        RoundState = RoundStates.End;
    }
    
    /// <summary>
    /// After the return time the round state is reported as moveBack, and the game manager is told
    /// about the move back.
    /// </summary>
    private IEnumerator WaitForBallsMoveBack(float time)
    {
        yield return new WaitForSeconds(time);
        SpawerState = SpawnerStates.Idle;
        RoundState = RoundStates.moveBack;
        gameManager.GameScreenOnOnMoveBackButtonClick();
    }
    /// <summary>
    /// Converts through Camera.main and rejects any aim more than 90 - MinAngle degrees from
    /// straight up. With MinAngle 10, up to 80° either side is accepted. A rejected aim leaves
    /// shotDirection unchanged.
    /// </summary>
    private bool CalculateDirection(Vector2 screenPosition)
    {
        Vector2 worldPos = Camera.main.ScreenToWorldPoint(screenPosition);

        Vector2 spawnerPos = new Vector2(transform.position.x, transform.position.y);

        Vector2 directionToShot = worldPos - spawnerPos;

        directionToShot = directionToShot.normalized;

        if (Mathf.Abs(Vector2.Angle(directionToShot, Vector2.up)) > 90 - gameSettings.MinAngle)
        {
            return false;
        }
        else
        {
            shotDirection = directionToShot;
            return true; 
        }
    }

    /// <summary>
    /// Rotates straight up about the z axis by obj times -(90 - MinAngle) degrees, which turns it
    /// clockwise. With MinAngle 10 and obj 0.5 the aim is 40° right of up.
    /// </summary>
    private void GameScreen_OnSliderValueChanged(float obj)
    {
        if (SpawerState != SpawnerStates.Idle)
        {
            return;
        }

        shotDirection = Vector2.up;

        float angle = -(90f - gameSettings.MinAngle);

        shotDirection = Quaternion.AngleAxis(obj * angle, new Vector3(0, 0, 1f)) * shotDirection;
        DrawPreview();
    }

    private void GameScreenOnOnHandlerExit()
    {
        ClearPreview();
    }

    private void GameScreenOnOnHandlerRelease()
    {
        ClearPreview();
        SpawnBalls();
    }

    private void CanvasEventTranslator_OnTouchDrag(PointerEventData obj)
    {
        if (SpawerState != SpawnerStates.Idle)
        {
            return;
        }
        
        if (!CalculateDirection(obj.position))
        {
            return;
        }
        
        DrawPreview();
    }

    private void CanvasEventTranslatorOnOnTouchExit(PointerEventData obj)
    {
        ClearPreview();
    }

    /// <summary>
    /// shotDirection is zero only before any aim has been set. It keeps the last aim afterwards, so
    /// releasing a tap with no valid drag fires along the previous direction.
    /// </summary>
    private void CanvasEventTranslatorOnOnTouchEnd(PointerEventData obj)
    {
        ClearPreview();

        if (shotDirection != Vector2.zero)
        {
            SpawnBalls();
        }
    }

    /// <summary>
    /// Physics is frozen so the return tweens are not disturbed; the round then ends on the next
    /// frame.
    /// </summary>
    private void GameScreen_OnNeedAllBallsHome()
    {
        PhysicsBalls.physicsBalls = false;
        SpawerState = SpawnerStates.MovingToNewPosition;
        StartCoroutine(WaitForBallsMoveHome(returnToHomeTime));
    }

    /// <summary>
    /// Restores the count from the start of the shot and writes it into ballsCount, so plus-ball
    /// bonuses and x2 gains from that shot are undone.
    /// </summary>
    private void GameScreenOnOnMoveBackButtonClick()
    {
        PhysicsBalls.physicsBalls = false;
        currentBallsCount = previousBallsCount;
        ballsCount = currentBallsCount;
        SpawerState = SpawnerStates.MovingToStartPosition;
        StartCoroutine(WaitForBallsMoveBack(returnToHomeTime));
    }

    /// <summary>
    /// Pausing freezes ball physics and also holds the spawn loop through IsPaused.
    /// </summary>
    private void GameScreenOnOnPauseButtonClick()
    {
        PhysicsBalls.physicsBalls = false;
        IsPaused = true;
    }

    /// <summary>
    /// Shared by the pause and exit popups, so hiding either one resumes play.
    /// </summary>
    private void PausePopupOnOnPausePopupsHide()
    {
        PhysicsBalls.physicsBalls = true;
        IsPaused = false;
    }

    /// <summary>
    /// With ballsCount 10 and 10 current balls: previousBallsCount becomes 10, currentBallsCount
    /// becomes 20, and each count-up step takes 0.05 s.
    /// </summary>
    private void GameScreenOnOnx2ButtonClick()
    {
        isX2 = true;
        previousBallsCount = currentBallsCount;
        currentBallsCount += ballsCount;

        float time = 0.5f / ballsCount;
        
        ball2x.Play();
        StartCoroutine(IncreaseBalls(time));
    }

    /// <summary>
    /// Takes effect at the next Idle entry, which copies ballsCount into currentBallsCount.
    /// </summary>
    private void BonusItemTileOnOnPlusBallCollected()
    {
        ballsCount++;
    }

    private void GridControllerOnOnGridCreated(GridBounds obj)
    {
        // Places the spawner above the grid's bottom bound by half its sprite height plus a tenth
        // of a cell, then enters Idle.
        currentSpawnerPosition = obj.bottomBound + new Vector2(0, spriteRenderer.bounds.size.y / 2 + obj.cellSize * 0.1f);
        newSpawnerPosition = currentSpawnerPosition;
        SpawerState = SpawnerStates.Idle;
    }
}
