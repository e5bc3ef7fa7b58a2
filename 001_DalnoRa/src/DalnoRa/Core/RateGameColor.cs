using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Core
{
    public static class RateGameColor
    {
        /// <summary>
        /// Lights the smileys up to the given rating (1 lights the first) and greys the others.
        /// </summary>
        public static void OnColor(Image[] smiley, int rating)
        {
            for (int i = 0; i < smiley.Length; i++)
            {
                smiley[i].color = i < rating ? Color.white : Color.gray;
            }
        }
    }
}
