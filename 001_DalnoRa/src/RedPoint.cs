using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The tutorial's mark on the board where the player should shoot; it hides on the first canvas
/// touch or handle press.
/// </summary>
public class RedPoint : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(true);
    }

    private void OnEnable()
    {
        CanvasEventTranslator.OnTouchBegin += CanvasEvent_OnTouchBegin;
        HandleEventTranslator.OnHandlerDown += HandleEvent_OnHandlerDown;
    }

    private void OnDisable()
    {
        CanvasEventTranslator.OnTouchBegin -= CanvasEvent_OnTouchBegin;
        HandleEventTranslator.OnHandlerDown -= HandleEvent_OnHandlerDown;
    }

    private void HandleEvent_OnHandlerDown()
    {
        Stop();
    }

    private void CanvasEvent_OnTouchBegin(PointerEventData obj)
    {
        Stop();
    }

    private void Stop()
    {
        gameObject.SetActive(false);
    }
}
