// Stand-in for the Eazy NetChecker plug-in's Hellmade.Net.EazyNetChecker; the connection state is the environment variable DALNORA_ONLINE ("0" = offline, else online).
using System;
using UnityEngine;

namespace Hellmade.Net
{
    public static class EazyNetChecker
    {
        private static bool checking;

        public static bool ShowDebug;

        // Once checking has started, the state is read again at each look, as a running check would see it.
        public static bool IsConnected
        {
            get { return checking && Environment.GetEnvironmentVariable("DALNORA_ONLINE") != "0"; }
        }

        public static void StartConnectionCheck()
        {
            checking = true;
            if (ShowDebug)
            {
                Debug.Log("EazyNetChecker: " + (IsConnected ? "connected" : "no connection"));
            }
        }
    }
}
