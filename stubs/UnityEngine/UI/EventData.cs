// Stand-in for Unity's UnityEngine.EventSystems BaseEventData and PointerEventData (headless engine stand-in).
using System;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
    }
}
