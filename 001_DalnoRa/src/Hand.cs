/*
 * Shows a looping hint object that slides sideways until the player touches the canvas or a
 * handle. Init activates it, moves it right by shift units and starts an endless linear DOTween
 * path between points shift units left and right of where it stood. Either touch event calls Stop,
 * which hides the object and kills the tween; the handlers are attached only while the object is
 * enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class Hand : MonoBehaviour
{
    [SerializeField] private int shift;
    private Sequence mySequence;
    private Vector3[] positions;
    private Vector2 positionStart;

    public void Init()
    {
        this.gameObject.SetActive(true);
        positionStart = this.transform.position;
        this.transform.position = new Vector3(this.transform.position.x + shift, this.transform.position.y, 0);

        mySequence = DOTween.Sequence();

        // The path is built from the first Init's start position only; later calls reuse it even
        // if the object has moved since.
        if (positions == null) addPosition();

        mySequence.Append(transform.DOPath(positions, 4f, PathType.Linear, PathMode.Full3D, 10))
         .SetLoops(-1);
    }

    private void addPosition()
    {
        positions = new Vector3[2];
        positions[0] = new Vector3(positionStart.x - shift, positionStart.y);
        positions[1] = new Vector3(positionStart.x + shift, positionStart.y);
    }

    void OnEnable()
    {
        CanvasEventTranslator.OnTouchBegin += CanvasEvent_OnTouchDrag;
        HandleEventTranslator.OnHandlerDown += HandleEvent_OnTouchDrag;
    }

    void OnDisable()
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

    private void Stop()
    {
        gameObject.SetActive(false);
        mySequence.Kill(false);
    }
}
