using UnityEngine;

namespace DalnoRa.Core
{
    public static class OpenURL
    {
        /// <summary>
        /// Opens the address outside the game (the store, the browser or the mail app).
        /// </summary>
        public static void openURL(string url)
        {
            Application.OpenURL(url);
        }
    }
}
