// The start program's touch commands: one finger on the screen, as Input and the pointer handlers of
// the board see it.
using UnityEngine;
using UnityEngine.Headless;

namespace DalnoRa.Host
{
    public static class Board
    {
        static Vector2 last;

        public static void Touch(string kind, Vector2? at)
        {
            if (at.HasValue)
                last = at.Value;
            TouchPhase phase = kind == "touch" ? TouchPhase.Began : kind == "drag" ? TouchPhase.Moved : TouchPhase.Ended;
            Input.SetTouch(last, phase);
            Engine.Step();
        }
    }
}
