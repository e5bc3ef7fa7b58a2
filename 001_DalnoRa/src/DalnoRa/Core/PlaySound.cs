/*
 * Plays the named sound through the shared SoundManager instance.
 */
using UnityEngine;

namespace DalnoRa.Core
{
    public class PlaySound : MonoBehaviour
    {
        public void Play(string soundName)
        {
            SoundManager.instance.PlaySound(soundName, false);
        }



    }
}
