/*
 * Relays slider drag input as static events. A drag start on an interactable slider adds a
 * pointer-exit EventTrigger to the ground object and raises OnHandlerDown. A drag end, or the
 * pointer leaving the ground, destroys that trigger and raises OnHandlerRelease or OnHandlerExtit.
 * A drag end also resets the slider to 0.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HandleEventTranslator : MonoBehaviour
{
    public static event System.Action OnHandlerDown;
    public static event System.Action OnHandlerRelease;
    public static event System.Action OnHandlerExtit;

    [SerializeField] Slider slider;
    [SerializeField] GameObject ground;

    EventTrigger eventTrigger;
    EventTrigger.Entry entry;

    public void OnBeginDrag()
    {
        if (slider.interactable == true)
        {
            addEventTrigger();
            if (OnHandlerDown != null)
            {
                OnHandlerDown();
            }
        }
    }
    public void OnEndDrag()
    {
        removeEventTrigger();
        if (OnHandlerRelease != null)
        {
            OnHandlerRelease();
        }
        slider.value = 0;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        removeEventTrigger();
        if (OnHandlerExtit != null)
        {
            OnHandlerExtit();
        }

    }

    private void addEventTrigger()
    {
        // Each drag start adds a new EventTrigger component, and eventTrigger holds only the
        // latest one, which is the one removeEventTrigger destroys.
        eventTrigger = ground.AddComponent<EventTrigger>();
        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerExit;
        entry.callback.AddListener((data) => { OnPointerExit((PointerEventData)data); });
        eventTrigger.triggers.Add(entry);
    }

    private void removeEventTrigger()
    {
        Destroy(eventTrigger);
    }
}
