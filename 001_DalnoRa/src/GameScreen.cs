/*
 * Turns handle presses, slider moves and button clicks on the main playing screen into static
 * events that other systems subscribe to, and updates its own widgets from game, grid and spawner
 * events. OnEnable and OnDisable add and remove the same handlers in pairs. A handle press enables
 * the slider and sets a flag; slider changes are forwarded only while that flag is set, and
 * release or exit clears it. InteractableButton locks or unlocks all controls together: moves
 * back, ball recalls and balls returning on their own lock them, and grid and round events unlock
 * them.
 */
using System;
using DG.Tweening;
using DalnoRa.Core;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using DalnoRa.Game.UI;
using UnityEngine;
using UnityEngine.UI;
using PopupsManager = DalnoRa.Game.Scenes.GameScene;

/// <summary>
/// The main game screen.
/// </summary>
public class GameScreen : BaseGUIScreen
{
    [SerializeField] private Image aimBallImage;
    [SerializeField] private Slider controlSlider;

    [SerializeField] private RectTransform topBorderAnchor;
    [SerializeField] private RectTransform bottomBorderAnchor;

    [SerializeField] private AnimatedButton ballsHomeButton;
    [SerializeField] private AnimatedButton pauseButton;
    [SerializeField] private AnimatedButton x2Button;
    [SerializeField] private AnimatedButton lightningButton;
    [SerializeField] private AnimatedButton moveBackButton;

    [SerializeField] private Text movesCount;

    /// <summary>
    /// Anchor kept on the ball spawn point; x2 effects are created as its children.
    /// </summary>
    [SerializeField] private Transform x2EffectTransform;
    [SerializeField] private GameObject x2Effect;
    [SerializeField] private ParticleSystem lightningEffect;
    [SerializeField] private HandCanvas handObj;
    /// <summary>
    /// Shown, with the after-spawn layer hidden, when a move is taken back.
    /// </summary>
    [SerializeField] private GameObject beforeSpawnBallsLayer;
    [SerializeField] private GameObject afterSpawnBallsLayer;
    [SerializeField] private CanvasEventTranslator canvasEventTranslator;
    [SerializeField] private Canvas parentCanvas;

    /// <summary>
    /// Reacts when slider value changed.
    /// </summary>
    public static event Action<float> OnSliderValueChanged;

    /// <summary>
    /// Fires when all balls return
    /// </summary>
    public static event Action OnNeedAllBallsHome;

    /// <summary>
    /// Fires when player click pause button
    /// </summary>
    public static event Action OnPauseButtonClick;

    /// <summary>
    /// Fires when player click x2 button
    /// </summary>
    public static event Action Onx2ButtonClick;

    /// <summary>
    /// Fires when player click Move back button 
    /// </summary>
    public static event Action OnMoveBackButtonClick;

    /// <summary>
    /// Fires when player click Lightning button 
    /// </summary>
    public static event Action OnLightningButtonClick;

    /// <summary>
    /// Fires when player stop holding handler event
    /// </summary>
    public static event Action OnHandlerRelease;

    /// <summary>
    /// Fires when the cursor exited.
    /// </summary>
    public static event Action OnHandlerExit;

    public HandCanvas Hand => handObj;

    /// <summary>
    /// True between a handle press and its release or exit; gates slider forwarding and the release
    /// and exit events.
    /// </summary>
    private bool isHandlerClick;

    private void OnEnable()
    {
        // Cleared so a press that was still held when the screen was last disabled does not count
        // as an active hold.
        isHandlerClick = false;

        //Register events
        PausePopup.OnPausePopupsHide += PausePopupOnOnPausePopupsHide;
        GameManager.OnNeedUpdateMovesCount += GameManagerOnOnNeedUpdateMovesCount;
        GridController.OnGridCreated += GridControllerOnOnGridCreated;
        BallsSpawner.OnNeedUpdateBallPosition += BallsSpawnerOnOnNeedUpdateBallPosition;

        GridController.OnBombMinus3LinesExit += GridController_OnBombMinus3LinesExit;
        BallsSpawner.OnBallsThemselvesReturnedHome += BallsSpawner_OnBallsThemselvesReturnedHome;
        BallsSpawner.OnRoundChangeState += BallsSpawner_OnRoundChangeState;
        GameScene.OnNeedAddMoves += GameSceneOnOnNeedAddMoves;
        GridController.OnGameContinue += GridController_OnGameContinue;

        //control slider event
        controlSlider.onValueChanged.AddListener(ControlSlider_OnValueChanged);

        //handle control
        HandleEventTranslator.OnHandlerDown += HandlerEventsOnOnHandlerDown;
        HandleEventTranslator.OnHandlerRelease += HandlerEventsOnOnHandlerRelease;
        HandleEventTranslator.OnHandlerExtit += HandlerEventsOnOnHandlerExtit;

        //buttons
        ballsHomeButton.onClick.AddListener(GoHomeBalls_OnClick);
        pauseButton.onClick.AddListener(Pause_OnClick);

        BuyBoosterInGameButton.OnMoveBackButtonClick += MoveBackButton_OnClick;
        BuyBoosterInGameButton.Onx2ButtonClick += x2_OnClick;
        BuyBoosterInGameButton.OnLightningButtonClick += Lightning_OnClick;
    }

    private void OnDisable()
    {
        // Each handler added in OnEnable is removed here; the events are static, so a handler left
        // attached would keep being called on this disabled screen.
        GameManager.OnNeedUpdateMovesCount -= GameManagerOnOnNeedUpdateMovesCount;
        PausePopup.OnPausePopupsHide -= PausePopupOnOnPausePopupsHide;

        GridController.OnGridCreated -= GridControllerOnOnGridCreated;
        BallsSpawner.OnNeedUpdateBallPosition -= BallsSpawnerOnOnNeedUpdateBallPosition;
        GridController.OnBombMinus3LinesExit -= GridController_OnBombMinus3LinesExit;
        BallsSpawner.OnBallsThemselvesReturnedHome -= BallsSpawner_OnBallsThemselvesReturnedHome;
        BallsSpawner.OnRoundChangeState -= BallsSpawner_OnRoundChangeState;
        GameScene.OnNeedAddMoves -= GameSceneOnOnNeedAddMoves;
        GridController.OnGameContinue -= GridController_OnGameContinue;

        //control slider event
        controlSlider.onValueChanged.RemoveListener(ControlSlider_OnValueChanged);

        //handle control
        HandleEventTranslator.OnHandlerDown -= HandlerEventsOnOnHandlerDown;
        HandleEventTranslator.OnHandlerExtit -= HandlerEventsOnOnHandlerExtit;
        HandleEventTranslator.OnHandlerRelease -= HandlerEventsOnOnHandlerRelease;

        //buttons
        ballsHomeButton.onClick.RemoveListener(GoHomeBalls_OnClick);
        pauseButton.onClick.RemoveListener(Pause_OnClick);

        BuyBoosterInGameButton.OnMoveBackButtonClick -= MoveBackButton_OnClick;
        BuyBoosterInGameButton.Onx2ButtonClick -= x2_OnClick;
        BuyBoosterInGameButton.OnLightningButtonClick -= Lightning_OnClick;
    }

    public override void Init()
    {
        base.Init();

        // The anchor's world position is converted through the GUI camera to screen pixels and
        // stored statically on GridController.
        GridController.topBorderPosition = GuiCamera.WorldToScreenPoint(topBorderAnchor.position);
    }

    private void BallsSpawnerOnOnNeedUpdateBallPosition(Vector3 obj)
    {
        // Keeps the x2 effect anchor on the ball spawn point, so new x2 effects appear there.
        x2EffectTransform.position = obj;
    }

    #region Handle event callbacks

    private void HandlerEventsOnOnHandlerExtit()
    {
        // An exit without a prior press is ignored, so OnHandlerExit is raised at most once per
        // hold.
        if (!isHandlerClick) return;
        OnHandlerExit?.Invoke();

        controlSlider.enabled = false;
        isHandlerClick = false;
    }

    private void ControlSlider_OnValueChanged(float value)
    {
        // Slider changes made while no handle is held are not forwarded.
        if (!isHandlerClick) return;
        OnSliderValueChanged?.Invoke(value);
    }

    private void HandlerEventsOnOnHandlerRelease()
    {
        // Release always disables the slider, but raises OnHandlerRelease only for an active hold.
        if (isHandlerClick)
            OnHandlerRelease?.Invoke();
        controlSlider.enabled = false;
        isHandlerClick = false;
    }

    private void HandlerEventsOnOnHandlerDown()
    {
        controlSlider.enabled = true;
        isHandlerClick = true;
    }
    #endregion

    #region Button callbacks

    /// <summary>
    /// Reacts when the move back button is clicked.
    /// </summary>
    // ReSharper disable once MemberCanBePrivate.Global
    public void MoveBackButton_OnClick(bool isCheckAccuracy = false)
    {
        // Without the tutorial flag nothing happens when no move-back boosters are left;
        // TutorialManager passes true to force a move back regardless of stock. Controls stay
        // locked until the spawner reports the moveBack round state.
        if (!isCheckAccuracy && Variables.BackTotal <= 0) return;
        InteractableButton(false);

        OnMoveBackButtonClick?.Invoke();

        beforeSpawnBallsLayer.SetActive(true);
        afterSpawnBallsLayer.SetActive(false);
        SoundManager.instance.PlaySound("LineBack", false);
    }

    /// <summary>
    /// Reacts when the balls home button is clicked
    /// </summary>
    private void GoHomeBalls_OnClick()
    {
        // Controls stay locked until a grid or round event unlocks them.
        InteractableButton(false);
        OnNeedAllBallsHome?.Invoke();
    }

    private void Lightning_OnClick()
    {
        // With no lightning boosters left the click does nothing: no event, effect or sound.
        if (Variables.LightningTotal <= 0) return;
        OnLightningButtonClick?.Invoke();

        lightningEffect.Play();
        SoundManager.instance.PlaySound("Lightning", false);
    }

    /// <summary>
    /// Reacts when the pause button is clicked.
    /// </summary>
    private void Pause_OnClick()
    {
        // The popup opens before listeners hear of the pause.
        PopupsManager.Instance.OpenPausePopup();
        OnPauseButtonClick?.Invoke();

    }

    private void PausePopupOnOnPausePopupsHide()
    {
    }

    #endregion

    #region Grid callbacks

    private void GridControllerOnOnGridCreated(GridBounds obj)
    {
        // Raises the grid's bottom bound by 5% of a cell, converts it to screen pixels and divides
        // by the canvas scale factor to get canvas units; at a scale factor of 2, a screen y of
        // 300 gives a height of 150.
        float bottomBorderHeight = Camera.main.WorldToScreenPoint(obj.bottomBound + new Vector2(0.0f, obj.cellSize * 0.05f)).y / parentCanvas.scaleFactor;
        bottomBorderAnchor.sizeDelta = new Vector2(0.0f, bottomBorderHeight);

        // The top anchor's height uses the same bottom bound, without the 5% raise.
        float topBorderHeight = Camera.main.WorldToScreenPoint(obj.bottomBound).y / parentCanvas.scaleFactor;
        topBorderAnchor.sizeDelta = new Vector2(0.0f, topBorderHeight);
    }

    #endregion

    private void GameManagerOnOnNeedUpdateMovesCount(int obj)
    {
        // Shows the localized word for moves, a space and the count, such as 12.
        movesCount.text = LocalizationSupport.GetString("moves") + " " + obj.ToString();
    }

    private void x2_OnClick()
    {
        // With no x2 boosters left: no effect, sound or event.
        if (Variables.x2Total <= 0) return;
        // Each click adds a new effect under the spawn-point anchor; local scale and position are
        // reset so it sits exactly on the anchor.
        GameObject effect = Instantiate(x2Effect, x2EffectTransform);
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = Vector3.zero;
        SoundManager.instance.PlaySound("X2",false);
        Onx2ButtonClick?.Invoke();
    }

    /// <summary>
    /// Block all buttons that access me
    /// </summary>
    public void InteractableButton(bool val)
    {
        // The canvas translator is locked along with the slider and all five buttons, so handle
        // input and clicks are blocked together.
        canvasEventTranslator.interactable = val;
        if (controlSlider != null)
            controlSlider.interactable = val;

        ballsHomeButton.interactable = val;
        pauseButton.interactable = val;
        x2Button.interactable = val;
        lightningButton.interactable = val;
        moveBackButton.interactable = val;
    }

    private void GridController_OnBombMinus3LinesExit()
    {
        InteractableButton(true);
    }

    private void BallsSpawner_OnBallsThemselvesReturnedHome()
    {
        // Balls coming back on their own lock the controls until one of the unlocking events below
        // fires.
        InteractableButton(false);
    }


    void BallsSpawner_OnRoundChangeState(RoundStates val)
    {
        // Only the moveBack state unlocks; other round states leave the controls as they are.
        if (val == RoundStates.moveBack)
            InteractableButton(true);
    }

    private void GameSceneOnOnNeedAddMoves(int val)
    {
        // Adding moves unlocks the controls; the number itself is not used here.
        InteractableButton(true);
    }

    private void GridController_OnGameContinue()
    {
        InteractableButton(true);
    }
}
