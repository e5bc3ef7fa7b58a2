/*
 * Receives Unity's pointer callbacks for the object it sits on and raises them again as static
 * events for down, drag, up and exit, so listeners subscribe on the class without holding a
 * reference to the board.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The board's touch area: passes a touch's begin, drag, end and exit on to its listeners while
/// interactable.
/// </summary>
public class CanvasEventTranslator : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IPointerExitHandler
{
    public static event Action<PointerEventData> OnTouchBegin;
    public static event Action<PointerEventData> OnTouchDrag;
    public static event Action<PointerEventData> OnTouchEnd;
    public static event Action<PointerEventData> OnTouchExit;

    /// <summary>
    /// Checked on each callback: while false, touches are dropped rather than queued, so a touch
    /// that began earlier may never get its end event.
    /// </summary>
    public bool interactable = true;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (interactable)
        {
            OnTouchBegin?.Invoke(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (interactable)
        {
            OnTouchDrag?.Invoke(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (interactable)
        {
            OnTouchEnd?.Invoke(eventData);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (interactable)
        {
            OnTouchExit?.Invoke(eventData);
        }
    }
}
