using Hellmade.Net;

namespace DalnoRa.Core
{
    public static class CheckInternet
    {
        /// <summary>
        /// Whether the last connection check found the network.
        /// </summary>
        public static bool checkInternetConnection()
        {
            return EazyNetChecker.IsConnected;
        }
    }
}
