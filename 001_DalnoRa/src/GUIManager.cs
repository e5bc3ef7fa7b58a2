/*
 * Switches between registered GUI screens and popups by type. Showing a screen first deactivates
 * the current one, then enables and activates the new one and records it as ActiveScreen.
 * Deactivation passes the control a callback that disables the GameObject only when the control
 * reports it is done, so a hide can finish before the object goes inactive. The game-state
 * subscription is added in OnEnable and removed in OnDisable, so a disabled manager gets no state
 * changes.
 */
using DalnoRa.Game.Common;
using System.Collections.Generic;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    [SerializeField] private List<BaseGUIScreen> screenPrefabs;
    [SerializeField] private RectTransform screensParent;
    [SerializeField] private List<BaseGUIPopup> popupPrefabs;
    [SerializeField] private RectTransform popupsParent;
    [SerializeField] private Camera guiCamera;
    [SerializeField] private GameStatesValue gameStates;

    /// <summary>
    /// Find only sees controls added here, and Init registers only the first screen prefab.
    /// </summary>
    private List<BaseGUIScreen> screens = new List<BaseGUIScreen>();
    private List<BaseGUIPopup> popups = new List<BaseGUIPopup>();

    public BaseGUIScreen ActiveScreen { get; private set; }
    public BaseGUIPopup ActivePopup { get; private set; }
    public Camera GuiCamera => guiCamera;
    public List<BaseGUIScreen> ScreenPrefabs => screenPrefabs;


    public void Init()
    {
        // Precondition: screenPrefabs[0] is the Game screen and gameStates is assigned. The screen
        // gets the camera before its own Init, is hidden immediately, and is then shown by
        // ShowScreen. If no registered screen has type Game, Find returns null and ActivateScreen
        // throws.
        screenPrefabs[0].GuiCamera = guiCamera;
        screenPrefabs[0].Init();
        DeactivateScreen(screenPrefabs[0], true);
        screens.Add(screenPrefabs[0]);

        ShowScreen(ScreenTypes.Game, false, false);
    }

    private void OnEnable()
    {
        gameStates.OnValueChanged += GameStates_OnValueChanged;
    }

    private void OnDisable()
    {
        gameStates.OnValueChanged -= GameStates_OnValueChanged;
    }

    private void ShowScreen(ScreenTypes type, bool isImmediatelyHide = false, bool isImmediatelyShow = false)
    {
        var screen = screens.Find(x => x.ScreenType == type);

        // On the first call ActiveScreen is null, so nothing is hidden. Asking for the active type
        // hides and then re-shows the same screen.
        if (ActiveScreen != null)
        {
            DeactivateScreen(ActiveScreen, isImmediatelyHide);
        }

        ActivateScreen(screen, isImmediatelyShow);
    }

    private void DeactivateScreen(BaseGUIScreen screen, bool isImmediately = false)
    {
        screen.Deactivate(isImmediately, () =>
        {
            screen.gameObject.SetActive(false);
        });
    }

    private void DeactivateScreen(ScreenTypes type, bool isImmediately = false)
    {
        var screen = screens.Find(x => x.ScreenType == type);
        DeactivateScreen(screen, isImmediately);
    }


    private void ActivateScreen(BaseGUIScreen screen, bool isImmediately = false)
    {
        // The object is enabled before Activate so the control runs on an active GameObject.
        // ActiveScreen changes at once, not when the show finishes.
        screen.gameObject.SetActive(true);
        screen.Activate(isImmediately, null);
        ActiveScreen = screen;
    }

    private void ActivateScreen(ScreenTypes type, bool isImmediately = false)
    {
        var screen = screens.Find(x => x.ScreenType == type);
        ActivateScreen(screen, isImmediately);
    }


    private void ShowPopup(PopupTypes type, bool isImmediatelyShow = false)
    {
        var popup = popups.Find(x => x.PopupType == type);
        ActivatePopup(popup, isImmediatelyShow);
    }

    private void DeactivatePopup(BaseGUIPopup popup, bool isImmediately = false, System.Action callback = null)
    {
        // The caller's callback runs only after the popup object has been disabled.
        popup.Deactivate(isImmediately, () =>
        {
            popup.gameObject.SetActive(false);
            if (callback != null)
            {
                callback();
            }
        });
    }

    private void DeactivatePopup(PopupTypes type, bool isImmediately = false, System.Action callback = null)
    {
        var popup = popups.Find(x => x.PopupType == type);
        DeactivatePopup(popup, isImmediately, callback);
    }

    private void ActivatePopup(BaseGUIPopup popup, bool isImmediately = false)
    {
        popup.gameObject.SetActive(true);
        popup.Activate(isImmediately, null);
        ActivePopup = popup;
    }

    private void ActivatePopup(PopupTypes type, bool isImmediately = false)
    {
        var popup = popups.Find(x => x.PopupType == type);
        ActivatePopup(popup, isImmediately);
    }

    private void GameStates_OnValueChanged(GameStates state)
    {
    }
}
