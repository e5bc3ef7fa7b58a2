// Stand-in for Unity's UnityEngine.Input (headless engine stand-in: keys fed by the host).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains((KeyCode)System.Enum.Parse(typeof(KeyCode), name, true));
        }

        /// Host: the key is down for the next frame.
        public static void PressKey(KeyCode key)
        {
            down.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
        }

        internal static void Reset()
        {
            down.Clear();
        }
    }
}
