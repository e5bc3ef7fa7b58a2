/*
 * Shows an animated overlay on Init and hides it on the first canvas touch or handle press. Stop
 * deactivates the object, which runs OnDisable and unsubscribes, so each Init allows one
 * dismissal.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class HandCanvas : MonoBehaviour
{
    [SerializeField] private Animator animator;

    public void Init()
    {
        gameObject.SetActive(true);
        // The animator is re-enabled here because Stop turns it off.
        animator.enabled = true;
    }

    private void OnEnable()
    {
        CanvasEventTranslator.OnTouchBegin += CanvasEvent_OnTouchDrag;
        HandleEventTranslator.OnHandlerDown += HandleEvent_OnTouchDrag;
    }

    private void OnDisable()
    {
        CanvasEventTranslator.OnTouchBegin -= CanvasEvent_OnTouchDrag;
        HandleEventTranslator.OnHandlerDown -= HandleEvent_OnTouchDrag;
    }

    private void HandleEvent_OnTouchDrag()
    {
        Stop();
    }

    private void CanvasEvent_OnTouchDrag(PointerEventData obj)
    {
        Stop();
    }

    public void Stop()
    {
        gameObject.SetActive(false);
        animator.enabled = false;
    }
}
