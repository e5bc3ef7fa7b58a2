// Host-facing pointer input for the headless engine stand-in (not Unity API): the event system's part of a pointer.
using System;
using UnityEngine.EventSystems;

// Does a tap, press, drag and release on a given object, sending the UnityEngine.EventSystems handlers as Unity would.

namespace UnityEngine.Headless
{
    public static class PointerInput
    {
        static PointerEventData current;
        static bool dragging;

        /// A tap on go: down, up and click to the objects (go or its nearest parent) that handle them.
        /// False when go is inactive, behind a CanvasGroup that blocks no raycasts, or nothing handles the press.
        public static bool Click(GameObject go)
        {
            if (!Reachable(go))
                return false;
            Vector2 pos = go.transform.position;
            var data = new PointerEventData { position = pos, pressPosition = pos };
            GameObject press = Handler<IPointerDownHandler>(go);
            if (press != null)
                Send<IPointerDownHandler>(press, h => h.OnPointerDown(data));
            else
                press = Handler<IPointerClickHandler>(go);
            if (press == null)
                return false;
            Send<IPointerUpHandler>(press, h => h.OnPointerUp(data));
            if (Handler<IPointerClickHandler>(go) == press)
                Send<IPointerClickHandler>(press, h => h.OnPointerClick(data));
            return true;
        }

        /// One pointer phase on go at a screen position: "down", "drag" (the first one also begins the drag),
        /// "up" (ends a drag) or "exit".
        public static void Pointer(GameObject go, string phase, Vector2 screenPos)
        {
            switch (phase)
            {
                case "down":
                    current = new PointerEventData { position = screenPos, pressPosition = screenPos };
                    dragging = false;
                    if (Reachable(go))
                        Send<IPointerDownHandler>(Handler<IPointerDownHandler>(go), h => h.OnPointerDown(current));
                    break;
                case "drag":
                    if (current == null)
                        return;
                    Move(screenPos);
                    if (!dragging)
                    {
                        dragging = true;
                        Send<IBeginDragHandler>(Handler<IBeginDragHandler>(go), h => h.OnBeginDrag(current));
                    }
                    Send<IDragHandler>(Handler<IDragHandler>(go), h => h.OnDrag(current));
                    break;
                case "up":
                    if (current == null)
                        return;
                    Move(screenPos);
                    PointerEventData data = current;
                    Send<IPointerUpHandler>(Handler<IPointerUpHandler>(go), h => h.OnPointerUp(data));
                    if (dragging)
                        Send<IEndDragHandler>(Handler<IEndDragHandler>(go), h => h.OnEndDrag(data));
                    current = null;
                    dragging = false;
                    break;
                case "exit":
                    PointerEventData exit = current ?? new PointerEventData { position = screenPos, pressPosition = screenPos };
                    Send<IPointerExitHandler>(Handler<IPointerExitHandler>(go), h => h.OnPointerExit(exit));
                    break;
                default:
                    throw new ArgumentException("unknown pointer phase: " + phase);
            }
        }

        static void Move(Vector2 screenPos)
        {
            current.delta = screenPos - current.position;
            current.position = screenPos;
        }

        static bool Reachable(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
                return false;
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (CanvasGroup g in t.gameObject.GetComponents<CanvasGroup>())
                    if (g.enabled && !g.blocksRaycasts)
                        return false;
            return true;
        }

        static bool Eligible(Component c)
        {
            return c is Behaviour b ? b.isActiveAndEnabled : c.gameObject.activeInHierarchy;
        }

        static GameObject Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.GetComponents<Component>())
                    if (c is T && Eligible(c))
                        return t.gameObject;
            return null;
        }

        static void Send<T>(GameObject target, Action<T> call) where T : class
        {
            if (target == null)
                return;
            foreach (Component c in target.GetComponents<Component>())
                if (c is T handler && Eligible(c))
                    call(handler);
        }
    }
}
