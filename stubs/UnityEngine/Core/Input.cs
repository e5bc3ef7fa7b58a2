// Stand-in for Unity's UnityEngine.Input (headless engine stand-in: keys and touches fed by the host).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains((KeyCode)System.Enum.Parse(typeof(KeyCode), name, true));
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && touches.Count > 0 && touches[0].phase != TouchPhase.Ended;
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// Host: the key is down for the next frame.
        public static void PressKey(KeyCode key)
        {
            down.Add(key);
        }

        /// Host: the one finger is at position with this phase for the next frame.
        public static void SetTouch(Vector2 position, TouchPhase phase)
        {
            touches.Clear();
            touches.Add(new Touch { position = position, phase = phase });
            mousePosition = position;
        }

        internal static void EndFrame()
        {
            down.Clear();
            if (touches.Count > 0)
            {
                Touch t = touches[0];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                    touches.Clear();
                else
                    touches[0] = new Touch { position = t.position, phase = TouchPhase.Stationary };
            }
        }

        internal static void Reset()
        {
            down.Clear();
            touches.Clear();
        }
    }
}
